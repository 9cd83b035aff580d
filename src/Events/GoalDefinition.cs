/*
 * GoalsSelected hands three goal choices, in their given order, to each OnGoalsSelected
 * subscriber; nothing here checks them for repeats, and with no subscriber the call has no effect.
 */
using UnityEngine;

namespace Events
{
	public class GoalDefinition
	{
		public delegate void GoalDefinitionHandler(EGoalDefinitions firstChoice, EGoalDefinitions secondChoice, EGoalDefinitions thirdChoice);
		public static event GoalDefinitionHandler OnGoalsSelected;

		public static void GoalsSelected(EGoalDefinitions firstChoice, EGoalDefinitions secondChoice, EGoalDefinitions thirdChoice)
		{
			if (OnGoalsSelected != null)
			{
				OnGoalsSelected(firstChoice, secondChoice, thirdChoice);
			}
		}
	}
}
