using System.Collections.Generic;

namespace Scores
{
    /// <summary>
    /// Keyed by every combo; reading a combo that is not in the table throws KeyNotFoundException.
    /// </summary>
    public class Interaction
    {
        // How many of the three checks (all locations visited, all documents read, all colleagues spoken with) a combo holds
        public static Dictionary<EInteractionCombo, int> InteractionScores = new Dictionary<EInteractionCombo, int>()
        {
            { EInteractionCombo.ComboA, 3 },
            { EInteractionCombo.ComboB, 2 },
            { EInteractionCombo.ComboC, 2 },
            { EInteractionCombo.ComboD, 2 },
            { EInteractionCombo.ComboE, 1 },
            { EInteractionCombo.ComboF, 1 },
            { EInteractionCombo.ComboG, 1 },
            { EInteractionCombo.ComboH, 0 }
        };
    }
}
