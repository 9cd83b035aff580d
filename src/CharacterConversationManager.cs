/*
 * Keeps a list of character objects and which of them is active; SequencerCommandConversationFade
 * reads ActiveCharacter to fade it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterConversationManager : MonoBehaviour
{
    [SerializeField]
    public List<GameObject> Characters;
    public GameObject ActiveCharacter;

    public CharacterConversationManager()
    {

    }

    public void SwitchActiveCharacter(int charIndex)
    {
        // The index must lie within Characters, or the list indexer throws
        // ArgumentOutOfRangeException and ActiveCharacter keeps its old value.
        ActiveCharacter = Characters[charIndex];
    }
}
