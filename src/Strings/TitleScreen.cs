/*
 * Holds the main title, which stays empty until ImportText reads the MainTitle entry; a missing
 * entry throws KeyNotFoundException. The member is static, so no component instance is needed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace Strings
{
    public class TitleScreen : MonoBehaviour
    {
        private const string _mainTitle = "MainTitle";

        public static string MainTitle = string.Empty;

        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            MainTitle = languageDictionary[_mainTitle];
        }
    }
}
