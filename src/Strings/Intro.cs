/*
 * Two fixed English verdicts on the opening choice: ScoreResultA for staying at the office to
 * gather information, ScoreResultB for rushing to implement a solution. Neither is loaded from a
 * language table.
 */
namespace Strings
{
    public class Intro
    {
        public static string ScoreResultA =
            "You made the correct decision from the start to stay at the office rather than rushing to implement a solution. By gathering information and declaring clear, informed goals, the project is more likely to succeed.";

        public static string ScoreResultB =
            "Unfortunately, you immediately rushed to implement a solution rather than stay at the office to gather more information to inform your project goals. Without clear intent or immediate goals, there is a high likelihood the project won’t achieve success.";
    }
}
