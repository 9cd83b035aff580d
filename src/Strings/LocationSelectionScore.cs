/*
 * Loads the feedback text for each of the ten selectable locations, A to J, and offers it through
 * LocationDictionary keyed by ELocationIds. ImportText reads all ten keys into the static fields
 * and then calls InitDictionary, which builds a new dictionary from those values. Before that
 * first call LocationDictionary is null and every field is empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Strings
{
    public class LocationSelectionScore
    {
        /// <summary>
        /// Each key is the field name prefixed with Selected, so LocationA is read from the entry
        /// SelectedLocationA.
        /// </summary>
        private const string _locationA = "SelectedLocationA";
        private const string _locationB = "SelectedLocationB";
        private const string _locationC = "SelectedLocationC";
        private const string _locationD = "SelectedLocationD";
        private const string _locationE = "SelectedLocationE";
        private const string _locationF = "SelectedLocationF";
        private const string _locationG = "SelectedLocationG";
        private const string _locationH = "SelectedLocationH";
        private const string _locationI = "SelectedLocationI";
        private const string _locationJ = "SelectedLocationJ";
        

        public static string LocationA = string.Empty;
        public static string LocationB = string.Empty;
        public static string LocationC = string.Empty;
        public static string LocationD = string.Empty;
        public static string LocationE = string.Empty;
        public static string LocationF = string.Empty;
        public static string LocationG = string.Empty;
        public static string LocationH = string.Empty;
        public static string LocationI = string.Empty;
        public static string LocationJ = string.Empty;

        /// <summary>
        /// Keyed by the same ELocationIds type as MapHotSpotContent.HotSpotContent, so one id can
        /// look up both this selection text and the map content.
        /// </summary>
        public static Dictionary<ELocationIds, string> LocationDictionary;

        /// <summary>
        /// A missing key throws KeyNotFoundException partway through, leaving earlier fields
        /// updated and LocationDictionary unchanged. A later successful call swaps in a new
        /// dictionary.
        /// </summary>
        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            LocationA = languageDictionary[_locationA];
            LocationB = languageDictionary[_locationB];
            LocationC = languageDictionary[_locationC];
            LocationD = languageDictionary[_locationD];
            LocationE = languageDictionary[_locationE];
            LocationF = languageDictionary[_locationF];
            LocationG = languageDictionary[_locationG];
            LocationH = languageDictionary[_locationH];
            LocationI = languageDictionary[_locationI];
            LocationJ = languageDictionary[_locationJ];

            InitDictionary();
        }

        private static void InitDictionary()
        {
            // The values are taken at this moment. Strings are immutable, so a later assignment to
            // LocationA replaces only the field, and the dictionary keeps the old text.
            Dictionary<ELocationIds, string> localDictionary = new Dictionary<ELocationIds, string>()
            {
                { ELocationIds.LocationA, LocationA },
                { ELocationIds.LocationB, LocationB },
                { ELocationIds.LocationC, LocationC },
                { ELocationIds.LocationD, LocationD },
                { ELocationIds.LocationE, LocationE },
                { ELocationIds.LocationF, LocationF },
                { ELocationIds.LocationG, LocationG },
                { ELocationIds.LocationH, LocationH },
                { ELocationIds.LocationI, LocationI },
                { ELocationIds.LocationJ, LocationJ }
            };

            LocationDictionary = localDictionary;
        }
    }
}
