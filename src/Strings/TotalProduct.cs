/*
 * Three fixed English verdicts on product volume: ScoreResultA for high output, ScoreResultB for
 * good, ScoreResultC for low. They are not loaded from a language table, and any code can reassign
 * them because they are neither const nor readonly.
 */
namespace Strings
{
    public class TotalProduct
    {
        public static string ScoreResultA = "You managed to create a high volume of usable product. To achieve this in the limited time shows clear initiative with improving the process given to you.";

        public static string ScoreResultB = "You managed to create a good volume of usable product. You might find that further deviating from the given process and exploring different approaches could improve your results further.";

        public static string ScoreResultC = "You did not create a good volume of usable product. Consider that the process given to you may not have been the most efficient and think about ways it can be improved upon – and then try again!";
    }
}
