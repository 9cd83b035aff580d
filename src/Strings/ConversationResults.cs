/*
 * Two fixed English feedback texts for the conversations: ScoreResultA for gathering all available
 * information and objectives, ScoreResultB for missing some. Neither is loaded from a language
 * table.
 */
namespace Strings
{
    public class ConversationResults
    {
        public static string ScoreResultA = "You managed to gather all the information possible from your colleagues to make a more informed decision and have all the potential objectives available to you. Preparation is its own reward.";
        public static string ScoreResultB =
            "You did not gather all the information possible from your colleagues to make a more informed decision or have all the potential objectives available to you. This is important to make the best decisions possible.";
    }
}
