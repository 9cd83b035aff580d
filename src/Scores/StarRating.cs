/*
 * Maps each star-rating value to its number of stars, from one to five, in a public static
 * dictionary.
 */
using System.Collections.Generic;

namespace Scores
{
    public class StarRating
    {
        public static Dictionary<EStartRatings, int> StarRatingScores = new Dictionary<EStartRatings, int>()
        {
            { EStartRatings.OneStar, 1 },
            { EStartRatings.TwoStar, 2 },
            { EStartRatings.ThreeStar, 3 },
            { EStartRatings.FourStar, 4 },
            { EStartRatings.FiveStar, 5 }
        };
    }
}
