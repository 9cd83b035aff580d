/*
 * Loads preview and full text for ten map hot spots, A to J, from a language table and serves them
 * as HotSpotData records keyed by ELocationIds. Each location takes three keys: a preview title, a
 * preview body and a main content. ImportText reads all thirty fields and then calls
 * InitDictionary, which wraps the current field values in new records and replaces HotSpotContent.
 * InitDictionary is public, so it can also be called on its own to rebuild the table from whatever
 * the fields hold at that time.
 */
using System.Collections.Generic;

namespace Strings
{
    public class MapHotSpotContent
    {
        /// <summary>
        /// Keys in the language table, three per location. Each key string is the same as the name
        /// of the public field it fills, so the table must use exactly these spellings.
        /// </summary>
        private const string _locationAPreviewTitle = "LocationAPreviewTitle";
        private const string _locationAPreviewBody = "LocationAPreviewBody";
        private const string _locationAMainContent = "LocationAMainContent";

        private const string _locationBPreviewTitle = "LocationBPreviewTitle";
        private const string _locationBPreviewBody = "LocationBPreviewBody";
        private const string _locationBMainContent = "LocationBMainContent";

        private const string _locationCPreviewTitle = "LocationCPreviewTitle";
        private const string _locationCPreviewBody = "LocationCPreviewBody";
        private const string _locationCMainContent = "LocationCMainContent";

        private const string _locationDPreviewTitle = "LocationDPreviewTitle";
        private const string _locationDPreviewBody = "LocationDPreviewBody";
        private const string _locationDMainContent = "LocationDMainContent";

        private const string _locationEPreviewTitle = "LocationEPreviewTitle";
        private const string _locationEPreviewBody = "LocationEPreviewBody";
        private const string _locationEMainContent = "LocationEMainContent";

        private const string _locationFPreviewTitle = "LocationFPreviewTitle";
        private const string _locationFPreviewBody = "LocationFPreviewBody";
        private const string _locationFMainContent = "LocationFMainContent";

        private const string _locationGPreviewTitle = "LocationGPreviewTitle";
        private const string _locationGPreviewBody = "LocationGPreviewBody";
        private const string _locationGMainContent = "LocationGMainContent";

        private const string _locationHPreviewTitle = "LocationHPreviewTitle";
        private const string _locationHPreviewBody = "LocationHPreviewBody";
        private const string _locationHMainContent = "LocationHMainContent";

        private const string _locationIPreviewTitle = "LocationIPreviewTitle";
        private const string _locationIPreviewBody = "LocationIPreviewBody";
        private const string _locationIMainContent = "LocationIMainContent";

        private const string _locationJPreviewTitle = "LocationJPreviewTitle";
        private const string _locationJPreviewBody = "LocationJPreviewBody";
        private const string _locationJMainContent = "LocationJMainContent";

        /// <summary>
        /// Every public field starts out holding its own key string rather than display text. Until
        /// ImportText runs, anything reading a field gets the key, such as LocationAPreviewTitle.
        /// </summary>
        public static string LocationAPreviewTitle = "LocationAPreviewTitle";
        public static string LocationAPreviewBody = "LocationAPreviewBody";
        public static string LocationAMainContent = "LocationAMainContent";

        public static string LocationBPreviewTitle = "LocationBPreviewTitle";
        public static string LocationBPreviewBody = "LocationBPreviewBody";
        public static string LocationBMainContent = "LocationBMainContent";

        public static string LocationCPreviewTitle = "LocationCPreviewTitle";
        public static string LocationCPreviewBody = "LocationCPreviewBody";
        public static string LocationCMainContent = "LocationCMainContent";

        public static string LocationDPreviewTitle = "LocationDPreviewTitle";
        public static string LocationDPreviewBody = "LocationDPreviewBody";
        public static string LocationDMainContent = "LocationDMainContent";

        public static string LocationEPreviewTitle = "LocationEPreviewTitle";
        public static string LocationEPreviewBody = "LocationEPreviewBody";
        public static string LocationEMainContent = "LocationEMainContent";

        public static string LocationFPreviewTitle = "LocationFPreviewTitle";
        public static string LocationFPreviewBody = "LocationFPreviewBody";
        public static string LocationFMainContent = "LocationFMainContent";

        public static string LocationGPreviewTitle = "LocationGPreviewTitle";
        public static string LocationGPreviewBody = "LocationGPreviewBody";
        public static string LocationGMainContent = "LocationGMainContent";

        public static string LocationHPreviewTitle = "LocationHPreviewTitle";
        public static string LocationHPreviewBody = "LocationHPreviewBody";
        public static string LocationHMainContent = "LocationHMainContent";

        public static string LocationIPreviewTitle = "LocationIPreviewTitle";
        public static string LocationIPreviewBody = "LocationIPreviewBody";
        public static string LocationIMainContent = "LocationIMainContent";

        /// <summary>
        /// Last location. Adding an eleventh needs a key constant, a public field, a lookup in
        /// ImportText, an entry in InitDictionary and a matching ELocationIds value.
        /// </summary>
        public static string LocationJPreviewTitle = "LocationJPreviewTitle";
        public static string LocationJPreviewBody = "LocationJPreviewBody";
        public static string LocationJMainContent = "LocationJMainContent";

        /// <summary>
        /// Null until InitDictionary first runs. Each run assigns a new dictionary, so code holding
        /// the previous reference keeps the earlier records.
        /// </summary>
        public static Dictionary<ELocationIds, HotSpotData> HotSpotContent;

        /// <summary>
        /// Thirty indexer lookups in a fixed order. The first missing key throws
        /// KeyNotFoundException, leaving the fields assigned before it changed while HotSpotContent
        /// still holds the previous records. InitDictionary runs only after all thirty succeed, so
        /// the dictionary is rebuilt only from a complete set.
        /// </summary>
        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            // The lookups for one location sit together. Their order matters only for how many
            // fields are already updated when a later key turns out to be missing.
            LocationAPreviewTitle = languageDictionary[_locationAPreviewTitle];
            LocationAPreviewBody = languageDictionary[_locationAPreviewBody];
            LocationAMainContent = languageDictionary[_locationAMainContent];

            LocationBPreviewTitle = languageDictionary[_locationBPreviewTitle];
            LocationBPreviewBody = languageDictionary[_locationBPreviewBody];
            LocationBMainContent = languageDictionary[_locationBMainContent];

            LocationCPreviewTitle = languageDictionary[_locationCPreviewTitle];
            LocationCPreviewBody = languageDictionary[_locationCPreviewBody];
            LocationCMainContent = languageDictionary[_locationCMainContent];

            LocationDPreviewTitle = languageDictionary[_locationDPreviewTitle];
            LocationDPreviewBody = languageDictionary[_locationDPreviewBody];
            LocationDMainContent = languageDictionary[_locationDMainContent];

            LocationEPreviewTitle = languageDictionary[_locationEPreviewTitle];
            LocationEPreviewBody = languageDictionary[_locationEPreviewBody];
            LocationEMainContent = languageDictionary[_locationEMainContent];

            LocationFPreviewTitle = languageDictionary[_locationFPreviewTitle];
            LocationFPreviewBody = languageDictionary[_locationFPreviewBody];
            LocationFMainContent = languageDictionary[_locationFMainContent];

            LocationGPreviewTitle = languageDictionary[_locationGPreviewTitle];
            LocationGPreviewBody = languageDictionary[_locationGPreviewBody];
            LocationGMainContent = languageDictionary[_locationGMainContent];

            LocationHPreviewTitle = languageDictionary[_locationHPreviewTitle];
            LocationHPreviewBody = languageDictionary[_locationHPreviewBody];
            LocationHMainContent = languageDictionary[_locationHMainContent];

            LocationIPreviewTitle = languageDictionary[_locationIPreviewTitle];
            LocationIPreviewBody = languageDictionary[_locationIPreviewBody];
            LocationIMainContent = languageDictionary[_locationIMainContent];

            LocationJPreviewTitle = languageDictionary[_locationJPreviewTitle];
            LocationJPreviewBody = languageDictionary[_locationJPreviewBody];
            LocationJMainContent = languageDictionary[_locationJMainContent];

            // Runs last so the records below see the text just imported rather than the key names
            // set at declaration.
            InitDictionary();
        }

        /// <summary>
        /// Called without a prior ImportText, this builds ten records whose text is the key names;
        /// called after one, it rebuilds them from the imported text. Either way the field values
        /// are read once here, and later field changes do not reach the records.
        /// </summary>
        public static void InitDictionary()
        {
            // The field named PreviewBody fills the record member PreviewContent; the other two
            // keep their names. The ten ELocationIds keys are all distinct, which the collection
            // initializer needs, because a repeated key would throw ArgumentException.
            Dictionary<ELocationIds, HotSpotData> localDictionary = new Dictionary<ELocationIds, HotSpotData>()
            {
                { ELocationIds.LocationA, new HotSpotData { PreviewTitle = LocationAPreviewTitle, PreviewContent = LocationAPreviewBody, MainContent = LocationAMainContent } },
                { ELocationIds.LocationB, new HotSpotData { PreviewTitle = LocationBPreviewTitle, PreviewContent = LocationBPreviewBody, MainContent = LocationBMainContent } },
                { ELocationIds.LocationC, new HotSpotData { PreviewTitle = LocationCPreviewTitle, PreviewContent = LocationCPreviewBody, MainContent = LocationCMainContent } },
                { ELocationIds.LocationD, new HotSpotData { PreviewTitle = LocationDPreviewTitle, PreviewContent = LocationDPreviewBody, MainContent = LocationDMainContent } },
                { ELocationIds.LocationE, new HotSpotData { PreviewTitle = LocationEPreviewTitle, PreviewContent = LocationEPreviewBody, MainContent = LocationEMainContent } },
                { ELocationIds.LocationF, new HotSpotData { PreviewTitle = LocationFPreviewTitle, PreviewContent = LocationFPreviewBody, MainContent = LocationFMainContent } },
                { ELocationIds.LocationG, new HotSpotData { PreviewTitle = LocationGPreviewTitle, PreviewContent = LocationGPreviewBody, MainContent = LocationGMainContent } },
                { ELocationIds.LocationH, new HotSpotData { PreviewTitle = LocationHPreviewTitle, PreviewContent = LocationHPreviewBody, MainContent = LocationHMainContent } },
                { ELocationIds.LocationI, new HotSpotData { PreviewTitle = LocationIPreviewTitle, PreviewContent = LocationIPreviewBody, MainContent = LocationIMainContent } },
                { ELocationIds.LocationJ, new HotSpotData { PreviewTitle = LocationJPreviewTitle, PreviewContent = LocationJPreviewBody, MainContent = LocationJMainContent } }
            };

            // The dictionary is completed in a local and assigned in one step, so HotSpotContent
            // only ever points to a fully built table.
            HotSpotContent = localDictionary;
        }
    }
}
