/*
 * Two fixed English verdicts on the repair choice: ScoreResultA for leaving the machine alone
 * without training, ScoreResultB for trying to fix it. Neither is loaded from a language table.
 */
namespace Strings
{
    public class RepairText
    {
        public static string ScoreResultA =
            "You made the correct decision by not attempting to repair the machine, as you were not trained. ‘Initiative’ can sometimes be inappropriate, especially where the result could endanger someone or the business.";

        public static string ScoreResultB =
            "You made the incorrect decision by attempting to repair the machine, as you were not trained. You should be wary of taking risks the company has not approved and certainly not any that endanger yourself or others.";
    }
}
