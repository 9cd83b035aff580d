/*
 * Three fixed English verdicts on the objective choices, from best to worst: ScoreResultA when
 * every chosen objective and its priority were right, ScoreResultB for a mixed selection,
 * ScoreResultC for poor choices. They are not loaded from a language table, so they stay in
 * English.
 */
namespace Strings
{
    public class GoalDefinition
    {
        public static string ScoreResultA =
            "All objectives you chose were correct and you designated their priority appropriately. You managed to avoid falling into the trap of being misled by the needs and intentions of others and instead concentrated on UVWater’s strengths and goals.";

        public static string ScoreResultB =
            "Your objective selection was not bad, but could have been improved. Think about UVWater’s strengths and goals and focus on those, while also considering the priority of the actions you are deciding upon for an optimal, realistically achievable outcome.";

        public static string ScoreResultC =
            "The objectives you chose were not wise. Concentrate on UVWater’s strengths, rather than yielding to the insistence or concerns of others. You might consider how realistic some objectives are and their immediate priority in relation to the company’s goals.";
    }
}
