using UnityEngine;

/// <summary>
/// A dataset for a set of language codes
/// </summary>
public struct LanguageCodes
{
    // is the name of the culture
    public string CultureName;

    // is a 3-letter ISO code representing the language
    public string ISOcode;
}

/// <summary>
/// A dataset for the title and body of a page
/// </summary>
public struct PageDetails
{
    public string Title;
    public string Body;
}

/// <summary>
/// A dataset for hotspot details
/// </summary>
public struct HotSpotData
{
    /// <summary>
    /// As a struct, a default instance leaves all three strings null, not empty.
    /// </summary>
    public string PreviewTitle;
    public string PreviewContent;
    public string MainContent;
}
