/*
 * Five fixed English summary verdicts, ScoreResult5 the best and ScoreResult1 the worst, each
 * urging more exploration of options as the number falls. Unlike OverallScore, which loads star
 * texts from a language table, these change only if code assigns them, and nothing here maps a
 * score number to a field.
 */
namespace Strings
{
    public class OverallRating
    {
        public static string ScoreResult5 = "Perfect! You were more than prepared to explore your options before rushing to a solution. Only by gathering options, considering needs and deciding upon objectives and priorities can an informed decision be made.";

        public static string ScoreResult4 = "Great work! You took time to explore, discover and consider your options to make a more informed decision.";

        public static string ScoreResult3 = "Well done! You might take more time to explore, discover and consider your options to make an even better and more informed decision.";

        public static string ScoreResult2 = "Not bad! However, you could improve by taking more time to explore, discover and consider your options before arriving at a decision.";

        public static string ScoreResult1 = "Regrettably, you could have done a lot better. Try exploring all possible options from colleagues by talking to them and thinking about their suggestions. UVWater should have clear and achievable objectives given their specialty and you should be wary about being misled.";
    }
}
