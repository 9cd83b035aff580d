/*
 * Two fixed English score texts: ScoreResultA when low-priority tasks were avoided, ScoreResultB
 * when they were not.
 */
namespace Strings
{
    public class ExtraneousTask
    {
        public static string ScoreResultA = "Finally, you avoided low priority tasks. These were unnecessary for your primary goals.";
        public static string ScoreResultB = "Unfortunately, you did not avoid low priority tasks. Consider what can be cut from the plan.";
    }
}
