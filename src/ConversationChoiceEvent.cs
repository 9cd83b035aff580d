/*
 * Reports the intro choice IntroId through Events.Conversation when called.
 */
using FullInspector;
using UnityEngine;

public class ConversationChoiceEvent : MonoBehaviour
{
	public EIntroChoices IntroId;

	public void LogIntroChoice()
	{
		Events.Conversation.SelectedConversationChoice(IntroId);
	}
}
