/*
 * Maps each interaction combo to a triple of flags. ScoreManager in Module 1 builds its own triple
 * from the DataManager's three completion flags and finds the combo whose array matches element by
 * element.
 */
using System.Collections.Generic;

namespace ISeeYouModule1
{
    public class DataCombos
    {
        public Dictionary<EInteractionCombo, bool[]> DataCombo;

        /// <summary>
        /// The eight static arrays cover all eight true/false combinations of three flags, so any
        /// triple built from three bools matches exactly one entry. They are shared by every
        /// DataCombos instance, so writing into an array through DataCombo changes it for all of
        /// them.
        /// </summary>
        private static bool[] _scoreComboA = new bool[3] { true, true, true };

        private static bool[] _scoreComboB = new bool[3] { false, true, true };

        private static bool[] _scoreComboC = new bool[3] { true, false, true };

        private static bool[] _scoreComboD = new bool[3] { true, true, false };

        private static bool[] _scoreComboE = new bool[3] { true, false, false };

        private static bool[] _scoreComboF = new bool[3] { false, true, false };

        private static bool[] _scoreComboG = new bool[3] { false, false, true };

        private static bool[] _scoreComboH = new bool[3] { false, false, false };

        public DataCombos()
        {
            // Position 0 is all locations checked, 1 is all documents read and 2 is all characters
            // spoken with, following the order ScoreManager uses. For example {true, false, true}
            // is ComboC.
            DataCombo = new Dictionary<EInteractionCombo, bool[]>()
        {
            { EInteractionCombo.ComboA, _scoreComboA },
            { EInteractionCombo.ComboB, _scoreComboB },
            { EInteractionCombo.ComboC, _scoreComboC },
            { EInteractionCombo.ComboD, _scoreComboD },
            { EInteractionCombo.ComboE, _scoreComboE },
            { EInteractionCombo.ComboF, _scoreComboF },
            { EInteractionCombo.ComboG, _scoreComboG },
            { EInteractionCombo.ComboH, _scoreComboH }
        };
        }
    }
}
