/*
 * FinishedConversation passes the character id to each OnConversationFinished subscriber in turn;
 * with none subscribed, nothing happens.
 */
using UnityEngine;
using UnityEngine.Internal;

namespace Events
{
	public class Character
	{
		public delegate void CharacterHandler(ECharacters characterId);
		public static event CharacterHandler OnConversationFinished;

		public static void FinishedConversation(ECharacters characterId)
		{
			if (OnConversationFinished != null)
			{
				OnConversationFinished(characterId);
			}
		}
	}
}
