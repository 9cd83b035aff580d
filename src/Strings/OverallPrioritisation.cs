/*
 * Feedback texts for prioritisation. There is one overall message for each result from 5 down to
 * 1, plus a pair saying whether the short-term relief objectives were completed.
 */
namespace Strings
{
    public class OverallPrioritisation
    {
        public static string ScoreResult5 =
            "Perfect! You are able to prioritize actions, deciding on what is essential and what isn’t.";
        public static string ScoreResult4 =
            "Great! You prioritized well, but may wish to evaluate your options further.";
        public static string ScoreResult3 = "Well done! You may wish to evaluate your options further while prioritizing, however.";
        public static string ScoreResult2 = "You may wish to review the priority of actions and evaluate what is essential to them.";
        public static string ScoreResult1 = "Unfortunately, you need to reconsider the priority of your actions and evaluate what is and isn’t essential to your main goals.";
    }

    /// <summary>
    /// ScoreResultA is the text for completing the relief objectives and ScoreResultB the text for
    /// not completing them. This is separate from the 1-to-5 scale above.
    /// </summary>
    public class ShortTermRelief
    {
        public static string ScoreResultA = "In addition to the other tasks, you completed the short-term relief objectives.";
        public static string ScoreResultB = "You did not manage to complete the short-term relief objectives.";
    }
}
