/// <summary>
/// Plain value type grouping a document's long title, short title and body text.
/// </summary>
public struct DocumentContent
{
    public string LongTitle;
    public string ShortTitle;
    public string MainContent;
}
