/*
 * Reports whether the character in CharacterId was won over, passing the caller's value to
 * Events.Compromise unchanged.
 */
using FullInspector;
using UnityEngine;

public class CharacterCompromiseEvent : MonoBehaviour
{
	public ECharacters CharacterId;

	public void LogCharacterState(bool value)
	{
		Events.Compromise.CharacterCompromise(CharacterId, value);
		Debug.LogError(string.Format("Logging character {0} as happy.", CharacterId));
	}
}
