/*
 * Holds the button captions as static strings that start out in English and can be replaced in one
 * pass by ImportText from a key-to-text table. Each private constant is the lookup key for the
 * public field of the same name. There is no dictionary here, so the fields themselves are what
 * other code reads, and switching languages means calling ImportText again.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Strings
{
    public class Buttons
    {
        /// <summary>
        /// Lookup keys; each equals the default English caption, so an English table keyed the same
        /// way leaves the fields unchanged.
        /// </summary>
        private const string _playButton = "Play";
        private const string _continueButton = "Continue";
        private const string _selectButton = "Select";
        private const string _moreButton = "More";
        private const string _closeButton = "Close";
        private const string _exitButton = "Exit";
        private const string _yesButton = "Yes";
        private const string _noButton = "No";
        private const string _finishButton = "Finish";

        public static string PlayButton = "Play";
        public static string ContinueButton = "Continue";
        public static string SelectButton = "Select";
        public static string MoreButton = "More";
        public static string CloseButton = "Close";
        public static string ExitButton = "Exit";
        public static string YesButton = "Yes";
        public static string NoButton = "No";
        public static string FinishButton = "Finish";

        /// <summary>
        /// Reads all nine keys with the indexer. A table lacking any one of them throws
        /// KeyNotFoundException, and the captions assigned before that key stay replaced.
        /// </summary>
        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            PlayButton = languageDictionary[_playButton];
            ContinueButton = languageDictionary[_continueButton];
            SelectButton = languageDictionary[_selectButton];
            MoreButton = languageDictionary[_moreButton];
            CloseButton = languageDictionary[_closeButton];
            ExitButton = languageDictionary[_exitButton];
            YesButton = languageDictionary[_yesButton];
            NoButton = languageDictionary[_noButton];
            FinishButton = languageDictionary[_finishButton];
        }
    }
}
