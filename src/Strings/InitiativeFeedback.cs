/*
 * Five fixed English feedback texts on initiative, numbered by score: ScoreResult5 is the top mark
 * and ScoreResult1 the lowest, and the wording gets more critical as the number drops. They are
 * separate fields rather than an array, so picking one from a numeric score needs an explicit
 * mapping. None is loaded from a language table.
 */
namespace Strings
{
    public class InitiativeFeedback
    {
        public static string ScoreResult5 = "Perfect! You have demonstrated exemplary initiative, both in solving and improving upon a process set before you and knowing when it is appropriate to take charge or follow convention.";

        public static string ScoreResult4 = "Great! You have shown a solid understanding of initiative. Always consider when it is best to follow convention or define a new one, measuring risk against potential gain.";

        public static string ScoreResult3 = "Well done! You have shown good initiative, but could either have improved upon your application of it to create more product or shown knowledge of when not to act independent.";

        public static string ScoreResult2 = "You may want to consider more carefully when to take initiative and when not to. Further, think about the processes you are given and how you might make them more efficient.";

        public static string ScoreResult1 = "Unfortunately, you need to think about when it is appropriate to take initiative and how you might actively change processes to make them more efficient.";
    }
}
