/*
 * Loads four popup texts, the time-up header and body plus the confirm and score headers, from a
 * language table into static fields that start empty. There is no dictionary; the fields are read
 * directly, and a missing key makes ImportText throw KeyNotFoundException. All members are static,
 * so the MonoBehaviour base plays no part in them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace Strings
{
    public class PopupTextStrings : MonoBehaviour
    {
        private const string _timeUpHeader = "TimeUpHeader";
        private const string _timeUpBody = "TimeUpBody";
        private const string _confirmHeader = "ConfirmHeader";
        private const string _scoreHeader = "ScoreHeader";

        public static string TimeUpHeader = string.Empty;
        public static string TimeUpBody = string.Empty;
        public static string ConfirmHeader = string.Empty;
        public static string ScoreHeader = string.Empty;

        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            TimeUpHeader = languageDictionary[_timeUpHeader];
            TimeUpBody = languageDictionary[_timeUpBody];
            ConfirmHeader = languageDictionary[_confirmHeader];
            ScoreHeader = languageDictionary[_scoreHeader];
        }
    }
}
