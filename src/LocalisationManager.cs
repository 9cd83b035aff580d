/*
 * Loads every language's phrases from an .xls workbook at startup and pushes one language into the
 * static Strings classes. Awake takes the system culture, or an Inspector override, and reads
 * Sheet1 into a table. That table is keyed by each row's first cell, with the header row's column
 * names as phrase keys. SetLanguage then chooses a row, fills its blanks from the en-GB row and
 * hands the result to each Strings class. The table is static, so GetAvailableLanguages and
 * SetLanguage need Awake to have run first.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

public class LocalisationManager : MonoBehaviour
{

    private const string COMMENTS_ID = "Comments";
    private const string SHEET_ID = "Sheet1";

    public const string DEFAULT_LANGUAGE = "en-GB";

    /// <summary>
    /// Example: with a dataPath ending in Assets on a platform that uses '/', the file read is
    /// Assets/Text/TextValues.xls.
    /// </summary>
    private static readonly string LOCALISATION_FILE = string.Format("{0}Text{0}TextValues.xls", Path.DirectorySeparatorChar);

    //When this is set to to something, will load the language based
    //off the Culture Name selected below.
    public bool OverrideSystemLanguage;
    /// <summary>
    /// Read only when OverrideSystemLanguage is true.
    /// </summary>
    public ELanguages SelectedLanguage;

    #region Readonlys
    string _sysLang;
    string _sysLangShortCode;
    #endregion

    /// <summary>
    /// The outer key is a row's first cell, such as a culture name or Comments, and the inner key
    /// is a column header.
    /// </summary>
    static Dictionary<string, Dictionary<string, string>> LanguageTable;

    void Awake()
    {
        // On a UK system these are en-GB and en, and SetLanguage tries them in that order.
        _sysLang = CultureInfo.CurrentCulture.Name;
        _sysLangShortCode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

        if(OverrideSystemLanguage)
        {
            // Runs before the workbook is read and replaces both codes only when the chosen entry
            // has both.
            GetLanguagePreference();
        }       

        //Added -- Development Only
        Debug.LogError(string.Format("SysLang = {0} shortCode = {1}",_sysLang,_sysLangShortCode));

        ISheet sheet = GetSheet();
        List<IRow> rows = GetRows(sheet);
        // The first non-empty row holds the phrase keys, so an empty sheet throws here.
        List<string> headers = GetHeaders(rows[0]);
        Dictionary<string, Dictionary<string, string>> data = GetData(headers, rows);

        LanguageTable = data;

        SetLanguage(_sysLang, _sysLangShortCode);
    }

    public void GetLanguagePreference()
    {
        //If you override the system language, use this to set it. The drop down above should
        //give you the options available.
        LanguageCodes codes = new LanguageCodes();
        Strings.LanguageCodeStrings.LanguageCodes.TryGetValue(SelectedLanguage, out codes);

        if (codes.CultureName == null || codes.ISOcode == null)
        {
            return;
        }

        _sysLang = Strings.LanguageCodeStrings.LanguageCodes[SelectedLanguage].CultureName;
        _sysLangShortCode = Strings.LanguageCodeStrings.LanguageCodes[SelectedLanguage].ISOcode;
    }

    public void SetLanguage(string lang, string shortCode)
    {
        Dictionary<string, string> phraseDictionary = new Dictionary<string, string>();
        // Example: system codes fr-FR and fr with neither row present fall back to the en-GB row;
        // if that row is also absent, the result is null.
        phraseDictionary = LanguageTable.ContainsKey(lang) ? LanguageTable[lang] :
                              LanguageTable.ContainsKey(shortCode) ? LanguageTable[shortCode] :
                              LanguageTable.ContainsKey(DEFAULT_LANGUAGE) ? LanguageTable[DEFAULT_LANGUAGE] :
                              null;

        if (phraseDictionary == null)
        {
            Debug.LogError("Languages not found");
            return;
        }

        Debug.Log(string.Format("Loading Language {0} / {1}", lang, shortCode));

        // Requires an en-GB row. The chosen row's dictionary is edited in place, so the static
        // table keeps the filled values.
        phraseDictionary = FallbackEmptyFields(phraseDictionary, LanguageTable[DEFAULT_LANGUAGE]);
        DistributeLanguageValues(phraseDictionary);
    }

    public static List<string> GetAvailableLanguages()
    {
        return LanguageTable.Keys.Where(x => !x.Equals(COMMENTS_ID)).ToList();
    }

    #region Reading From Excel

    private ISheet GetSheet()
    {
        string localisationFilePath = Application.dataPath + LOCALISATION_FILE;

        HSSFWorkbook hssfwb;

        // Opened read-only, and the workbook is fully read before the stream is disposed.
        using (FileStream file = new FileStream(localisationFilePath, FileMode.Open, FileAccess.Read))
        {
            hssfwb = new HSSFWorkbook(file);
            file.Close();
        }

        ISheet sheet = hssfwb.GetSheet(SHEET_ID);

        return sheet;
    }

    private List<IRow> GetRows(ISheet sheet)
    {
        List<IRow> rows = new List<IRow>();

        // LastRowNum is the zero-based index of the last row, so the bound is inclusive. Null or
        // cell-less rows are dropped, which compacts the indices.
        for (int row = sheet.LastRowNum, i = 0; i <= row; i++)
        {
            IRow currentRow = sheet.GetRow(i);

            if (currentRow == null)
                continue;

            if (currentRow.Cells.Count <= 0)
                continue;

            rows.Add(currentRow);
        }

        return rows;
    }

    private List<string> GetHeaders(IRow row)
    {
        // Column 0 holds row keys, so headers start at column 1.
        return row.Cells.Skip(1).Select(cell => cell.ToString()).Where(cell => !cell.EmptyOrNull()).ToList();
    }

    private Dictionary<string, Dictionary<string, string>> GetData(List<string> headers, List<IRow> rows)
    {
        Dictionary<string, Dictionary<string, string>> languageTable = new Dictionary<string, Dictionary<string, string>>();

        // Starts at 2, skipping the header row and the next non-empty row.
        for (int i = 2; i < rows.Count; i++)
        {
            if (rows[i] == null)
                continue;

            // A row whose first cell is not in column 0 has no key and is skipped.
            if (rows[i].FirstCellNum > 0)
                continue;

            string key = rows[i].GetCell(0).ToString();
            List<string> cellsInRow = GetCellsInRow(rows[i], headers.Count);

            Dictionary<string, string> languageData = new Dictionary<string, string>();

            // Example: headers A and B with cells en-GB, x and a blank give key en-GB, mapping A
            // to x and B to an empty string.
            for (int j = 0; j < headers.Count; j++)
                languageData.Add(headers[j], cellsInRow[j]);

            // Two rows with the same key make Add throw.
            languageTable.Add(key, languageData);
        }

        return languageTable;
    }

    private static List<string> GetCellsInRow(IRow row, int count)
    {
        List<string> cells = new List<string>();

        // Reads columns 1 to count to line up with the headers. A missing cell becomes an empty
        // string, which FallbackEmptyFields later fills.
        for (int i = 1; i <= count; i++)
        {
            ICell cell = row.GetCell(i);
            cells.Add(cell == null ? string.Empty : cell.ToString());
        }

        return cells;
    }
    #endregion

    /// <summary>
    /// Every Strings class gets the same dictionary and picks its own keys from it.
    /// </summary>
    private void DistributeLanguageValues(Dictionary<string, string> languageDictionary)
    {
        //TITLE SCREEN TEXT
        Strings.TitleScreen.ImportText(languageDictionary);

        //MAP HOTSPOTS TEXT
        Strings.MapHotSpotContent.ImportText(languageDictionary);

        //TABLET TEXT
        Strings.TabletTextStrings.ImportText(languageDictionary);

        //BUTTON TEXT
        Strings.Buttons.ImportText(languageDictionary);

        //DOCUMENT CONTENT STRINGS
        Strings.DocumentContentStrings.ImportText(languageDictionary);

        //DIALOGUESYTEM STRINGS
        Strings.IntertactionScore.ImportText(languageDictionary);
        Strings.LocationSelectionScore.ImportText(languageDictionary);
        Strings.OverallScore.ImportText(languageDictionary);
        Strings.PopupTextStrings.ImportText(languageDictionary);
    }

    private static Dictionary<string, string> FallbackEmptyFields(Dictionary<string, string> languageDictionary,
                                                                  IDictionary<string, string> defaultDictionary)
    {
        // Keys are collected first because the dictionary cannot be changed while it is
        // enumerated.
        List<string> missingStrings = languageDictionary.Where(phrase => phrase.Value == string.Empty)
                                                        .Select(phrase => phrase.Key)
                                                        .ToList();
        foreach (string phraseKey in missingStrings)
        {
            languageDictionary[phraseKey] = defaultDictionary[phraseKey];
        }

        return languageDictionary;
    }

    #region Review this section
    /// <summary>
    /// On a hit, the key held in languageItem is overwritten with the translation; on a miss, the
    /// miss is logged and the key text stays.
    /// </summary>
    public static void GetLanguageItem(Dictionary<string, string> languageDictionary, string category, ref string languageItem)
    {
        string value;

        if (!languageDictionary.TryGetValue(languageItem, out value))
            Debug.LogError(string.Format("localisation failed Finding {0}.{1} field", category, languageItem));
        else
            languageItem = value;
    }

    public static string GetLanguageItem(Dictionary<string, string> languageDictionary, string category, string languageItem)
    {
        string value;

        // On a miss, the key itself is returned so the caller still gets text.
        if (!languageDictionary.TryGetValue(languageItem, out value))
        {
            Debug.LogError(string.Format("localisation failed Finding {0}.{1} field", category, languageItem));
            value = languageItem;
        }

        return value;
    }
    #endregion
}
