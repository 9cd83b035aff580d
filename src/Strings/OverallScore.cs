/*
 * Loads one result text per star rating from a language table and exposes them through
 * RatingDictionary keyed by EStartRatings. ImportText fills the five fields, then InitDictionary
 * builds a new dictionary from them, from OneStar to OneStarResult through FiveStar to
 * FiveStarResult. RatingDictionary is null before the first import.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Strings
{
    public class OverallScore
    {
        /// <summary>
        /// Each key equals the name of the field it fills, for example OneStarResult.
        /// </summary>
        private const string _oneStarResult = "OneStarResult";
        private const string _twoStarResult = "TwoStarResult";
        private const string _threeStarResult = "ThreeStarResult";
        private const string _fourStarResult = "FourStarResult";
        private const string _fiveStarResult = "FiveStarResult";
        

        public static string OneStarResult = string.Empty;
        public static string TwoStarResult = string.Empty;
        public static string ThreeStarResult = string.Empty;
        public static string FourStarResult = string.Empty;
        public static string FiveStarResult = string.Empty;

        public static Dictionary<EStartRatings, string> RatingDictionary;

        /// <summary>
        /// A missing key stops the import with KeyNotFoundException, so RatingDictionary keeps its
        /// previous value or stays null.
        /// </summary>
        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            OneStarResult = languageDictionary[_oneStarResult];
            TwoStarResult = languageDictionary[_twoStarResult];
            ThreeStarResult = languageDictionary[_threeStarResult];
            FourStarResult = languageDictionary[_fourStarResult];
            FiveStarResult = languageDictionary[_fiveStarResult];

            InitDictionary();
        }

        private static void InitDictionary()
        {
            Dictionary<EStartRatings, string> localDictionary = new Dictionary<EStartRatings, string>()
            {
                { EStartRatings.OneStar, OneStarResult },
                { EStartRatings.TwoStar, TwoStarResult },
                { EStartRatings.ThreeStar, ThreeStarResult },
                { EStartRatings.FourStar, FourStarResult },
                { EStartRatings.FiveStar, FiveStarResult }
            };

            RatingDictionary = localDictionary;
        }
    }
}
