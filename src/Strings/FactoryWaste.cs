/*
 * Two fixed English score texts on factory waste: ScoreResultA for little or none, ScoreResultB
 * for a lot, whether from wrong cuts or from ruined metal left in place.
 */
namespace Strings
{
    public class FactoryWaste
    {
        public static string ScoreResultA = "There was little to no waste. It is important that success is not achieved by cutting corners or ignoring due process.";
        public static string ScoreResultB = "There was a lot of waste, either through incorrect cutting or by not discarding ruined metal. You should not cut corners or ignore due process to try and achieve greater success.";
    }
}
