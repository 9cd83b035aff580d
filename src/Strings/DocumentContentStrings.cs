/*
 * Loads the titles and body text of two documents from a language table and packs them into
 * DocumentContent records keyed by EDocuments. ImportText fills the six string fields first and
 * only then calls InitDictionary, which copies their current values into new records.
 * DocumentDictionary stays null until that first call, so readers must run after ImportText.
 */
using System.Collections.Generic;

namespace Strings
{
    public class DocumentContentStrings
    {
        /// <summary>
        /// Keys into the language table, three per document: long title, short title and content.
        /// </summary>
        private const string _companyPolicyLongTitle = "CompanyPolicyLongTitle";
        private const string _companyPolicyShortTitle = "CompanyPolicyShortTitle";
        private const string _companyPolicyContent = "CompanyPolicyContent";

        private const string _culturalBackgroundLongTitle = "CulturalBackgroundLongTitle";
        private const string _culturalBackgroundShortTitle = "CulturalBackgroundShortTitle";
        private const string _culturalBackgroundContent = "CulturalBackgroundContent";

        public static string CompanyPolicyLongTitle = string.Empty;
        public static string CompanyPolicyShortTitle = string.Empty;
        public static string CompanyPolicyContent = string.Empty;

        public static string CulturalBackgroundLongTitle = string.Empty;
        public static string CulturalBackgroundShortTitle = string.Empty;
        public static string CulturalBackgroundContent = string.Empty;

        /// <summary>
        /// Replaced as a whole on each import rather than edited in place, so a reference taken
        /// before a re-import keeps the old text.
        /// </summary>
        public static Dictionary<EDocuments, DocumentContent> DocumentDictionary;

        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            CompanyPolicyLongTitle = languageDictionary[_companyPolicyLongTitle];
            CompanyPolicyShortTitle = languageDictionary[_companyPolicyShortTitle];
            CompanyPolicyContent = languageDictionary[_companyPolicyContent];

            CulturalBackgroundLongTitle = languageDictionary[_culturalBackgroundLongTitle];
            CulturalBackgroundShortTitle = languageDictionary[_culturalBackgroundShortTitle];
            CulturalBackgroundContent = languageDictionary[_culturalBackgroundContent];

            // Must follow the assignments above, since the records capture the field values as
            // they stand at this moment; changing a field later does not reach the dictionary.
            InitDictionary();
        }

        private static void InitDictionary()
        {
            Dictionary<EDocuments, DocumentContent> localDictionary = new Dictionary<EDocuments, DocumentContent>()
            {
                { EDocuments.CompanyPolicy, new DocumentContent { LongTitle = CompanyPolicyLongTitle, ShortTitle = CompanyPolicyShortTitle, MainContent = CompanyPolicyContent } },
                { EDocuments.CulturalBackground, new DocumentContent { LongTitle = CulturalBackgroundLongTitle, ShortTitle = CulturalBackgroundShortTitle, MainContent = CulturalBackgroundContent } }
            };

            DocumentDictionary = localDictionary;
        }
    }
}
