/*
 * Loads eight interaction feedback texts from a language table and publishes them through
 * InteractDictionary, keyed by EInteractionCombo. ImportText must run first: it assigns the eight
 * fields, then InitDictionary builds a fresh dictionary from their values. Until then
 * InteractDictionary is null. ComboA maps to ScoreResultA, ComboB to ScoreResultB, and so on
 * through H.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Strings
{
    public class IntertactionScore
    {
        /// <summary>
        /// Keys in the language table; each is its field name with an Interaction prefix, so a
        /// table keyed ScoreResultA would not match.
        /// </summary>
        private const string _scoreResultA = "InteractionScoreResultA";
        private const string _scoreResultB = "InteractionScoreResultB";
        private const string _scoreResultC = "InteractionScoreResultC";
        private const string _scoreResultD = "InteractionScoreResultD";
        private const string _scoreResultE = "InteractionScoreResultE";
        private const string _scoreResultF = "InteractionScoreResultF";
        private const string _scoreResultG = "InteractionScoreResultG";
        private const string _scoreResultH = "InteractionScoreResultH";
        

        /// <summary>
        /// Empty until ImportText runs, so reading a field before the import gives blank text
        /// rather than failing.
        /// </summary>
        public static string ScoreResultA = string.Empty;
        public static string ScoreResultB = string.Empty;
        public static string ScoreResultC = string.Empty;
        public static string ScoreResultD = string.Empty;
        public static string ScoreResultE = string.Empty;
        public static string ScoreResultF = string.Empty;
        public static string ScoreResultG = string.Empty;
        public static string ScoreResultH = string.Empty;

        public static Dictionary<EInteractionCombo, string> InteractDictionary;

        /// <summary>
        /// Uses the indexer, which throws KeyNotFoundException for a missing key; fields set before
        /// that point keep their new text while InteractDictionary keeps whatever it held.
        /// </summary>
        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            ScoreResultA = languageDictionary[_scoreResultA];
            ScoreResultB = languageDictionary[_scoreResultB];
            ScoreResultC = languageDictionary[_scoreResultC];
            ScoreResultD = languageDictionary[_scoreResultD];
            ScoreResultE = languageDictionary[_scoreResultE];
            ScoreResultF = languageDictionary[_scoreResultF];
            ScoreResultG = languageDictionary[_scoreResultG];
            ScoreResultH = languageDictionary[_scoreResultH];

            InitDictionary();
        }

        private static void InitDictionary()
        {
            Dictionary<EInteractionCombo, string> localDictionary = new Dictionary<EInteractionCombo, string>()
            {
                { EInteractionCombo.ComboA, ScoreResultA },
                { EInteractionCombo.ComboB, ScoreResultB },
                { EInteractionCombo.ComboC, ScoreResultC },
                { EInteractionCombo.ComboD, ScoreResultD },
                { EInteractionCombo.ComboE, ScoreResultE },
                { EInteractionCombo.ComboF, ScoreResultF },
                { EInteractionCombo.ComboG, ScoreResultG },
                { EInteractionCombo.ComboH, ScoreResultH }
            };

            InteractDictionary = localDictionary;
        }
    }
}
