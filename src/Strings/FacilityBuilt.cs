/*
 * Three fixed English score texts for how far the facility got built: ScoreResultA for complete,
 * ScoreResultB for partial, ScoreResultC for unfinished. They are plain assignable static fields,
 * not loaded from a language table.
 */
namespace Strings
{
    public class FacilityBuilt
    {
        public static string ScoreResultA = "You managed to completely build the facility. This required strong prioritization of tasks and understanding a critical path through the tasks.";
        public static string ScoreResultB = "You only managed to partially complete the facility. Consider the prioritization of certain construction tasks and see if they can be reordered more efficiently.";
        public static string ScoreResultC = "You did not finish the facility. Re-evaluate the different building tasks and see what you need to prioritize to create an efficient critical path.";
    }
}
