/*
 * Tracks which of three characters the player has won over. Each Events.Compromise report sets
 * that character's flag. AllCharactersHappy turns true once all three flags are true at the same
 * time. A user data clear rebuilds the dictionary with every flag false.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace ISeeYouModule5
{
	public class DataManager : MonoBehaviour 
	{
		public Dictionary<ECharacters, bool> CharactersAppeased;
		public bool AllCharactersHappy;



		public void OnEnable()
		{
			Events.Compromise.OnCharacterCompromise += LogCharacterInteraction;
			Events.Data.OnUserDataClear += ClearUserData;
		}

		public void OnDisable()
		{
			Events.Compromise.OnCharacterCompromise -= LogCharacterInteraction;
			Events.Data.OnUserDataClear -= ClearUserData;
		}

		public void Start()
		{
			InitDictionaries();
		}

		private void InitDictionaries()
		{
			CharactersAppeased = new Dictionary<ECharacters, bool>
			{
				{ECharacters.CiaraOBrien, false},
				{ECharacters.LeonHerriot, false},
				{ECharacters.IagoPuga, false},
			};
		}

		public void LogCharacterInteraction(ECharacters character, bool value)
		{
			CharactersAppeased[character] = value;

			//check if all characters are appeased
			if (CharactersAppeased.All(isHappy => isHappy.Value == true))
			{
				AllCharactersHappy = true;
			}
		}

		private void ClearUserData()
		{
			InitDictionaries();
			AllCharactersHappy = false;
		}
	}
}
