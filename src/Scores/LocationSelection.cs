/*
 * A fixed score for each map location, from 0 to 2, kept in a public static dictionary that any
 * code can read or change.
 */
using System.Collections.Generic;

namespace Scores
{
    public class LocationSelection
    {
        public static Dictionary<ELocationIds, int> LocationScores = new Dictionary<ELocationIds, int>()
        {
            { ELocationIds.LocationA, 0 },
            { ELocationIds.LocationB, 1 },
            { ELocationIds.LocationC, 0 },
            { ELocationIds.LocationD, 2 },
            { ELocationIds.LocationE, 1 },
            { ELocationIds.LocationF, 0 },
            { ELocationIds.LocationG, 1 },
            { ELocationIds.LocationH, 0 },
            { ELocationIds.LocationI, 1 },
            { ELocationIds.LocationJ, 0 }
        };
    }
}
