/*
 * Overall feedback for a compromise score, with one message per result from 5 (best) down to 1
 * (worst).
 */
namespace Strings
{
    public class CompromiseOverallFeedback
    {
        /// <summary>
        /// The number in each field name is the score it describes. Code that picks a message has
        /// to map its score of 1 to 5 onto the matching field.
        /// </summary>
        public static string ScoreResult5 = "Perfect! You were able to correctly identify the needs of different parties and negotiate with them fairly, while remaining firm in your own needs.";
        public static string ScoreResult4 =
            "Great! You can identify the needs of different parties and negotiate with them fairly. Keep in mind other perspectives and always seek a middle-ground where possible.";
        public static string ScoreResult3 = "Well done! Keep in mind other perspectives and always seek a middle-ground where possible.";
        public static string ScoreResult2 = "You may need more practice identifying the needs of other parties and negotiating confidently. Consider problems from different perspectives and look for a middle-ground where possible.";
        public static string ScoreResult1 = "Unfortunately, you were not able to correctly identify the needs of different parties, negotiate with them fairly, or remain firm in your own convictions. You might consider problems from different perspectives and look for a middle-ground where possible.";
    }
}
