/*
 * Two independent static relays carry conversation outcomes, one for intro choices and one for
 * unlocked goal definitions. Each raiser forwards its value only to its own event's subscribers
 * and does nothing when that event has none.
 */
using UnityEngine;

namespace Events
{
    public class Conversation
    {
        public delegate void IntroConversationChoiceHandler(EIntroChoices choice);
        public static event IntroConversationChoiceHandler OnIntroChoiceSelected;

		public delegate void ConversationChoiceHandler(EGoalDefinitions goalDefinition);
		public static event ConversationChoiceHandler OnGoalDefinitionUnlocked;

        public static void SelectedConversationChoice(EIntroChoices choice)
        {
            if (OnIntroChoiceSelected != null)
            {
                OnIntroChoiceSelected(choice);
            }
        }

		/// <summary>
		/// UnlockGoalDefinitionEvent raises this with its GoalDefinitionId.
		/// </summary>
		public static void UnlockGoalDefinition(EGoalDefinitions goalDefinition)
		{
			if (OnGoalDefinitionUnlocked != null)
			{
				OnGoalDefinitionUnlocked(goalDefinition);
			}
		}
    }
}
