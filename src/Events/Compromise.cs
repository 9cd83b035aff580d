/*
 * CharacterCompromise passes a character and a won-over flag to each OnCharacterCompromise
 * subscriber, such as the module 5 DataManager; nothing happens without subscribers.
 */
using UnityEngine;

namespace Events
{
	public class Compromise
	{
		public delegate void CharacterCompromiseHandler(ECharacters character, bool value);
		public static event CharacterCompromiseHandler OnCharacterCompromise;

		public static void CharacterCompromise(ECharacters character, bool value)
		{
			if (OnCharacterCompromise != null)
			{
				OnCharacterCompromise(character, value);
			}
		}
	}
}
