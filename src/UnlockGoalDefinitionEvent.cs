/*
 * Reports GoalDefinitionId as unlocked through Events.Conversation when LogGoalAsUnlocked runs.
 */
using FullInspector;
using UnityEngine;

public class UnlockGoalDefinitionEvent : MonoBehaviour
{
	public EGoalDefinitions GoalDefinitionId;

	public void LogGoalAsUnlocked()
	{
		Events.Conversation.UnlockGoalDefinition(GoalDefinitionId);
	}
}
