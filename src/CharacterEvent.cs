/*
 * Reports through Events.Character that the conversation with CharacterId has finished.
 */
using FullInspector;
using UnityEngine;

public class CharacterEvent : MonoBehaviour
{
    public ECharacters CharacterId;

	public void MarkConversationComplete()
	{
		Events.Character.FinishedConversation(CharacterId);
	}
}
