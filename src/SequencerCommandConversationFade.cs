/*
 * Dialogue System sequencer command that, when its first parameter is true, runs the screen fade
 * on whichever character CharacterConversationManager currently marks as active.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;

public class SequencerCommandConversationFade : SequencerCommand
{
    public void Start()
    {
        bool enabled = GetParameterAsBool(0, false);
         
        if (!enabled)
        {
            Stop();
            return;
        }
        Debug.LogError("Command works!");
        var charConMan = GameObject.Find("Characters").GetComponent<CharacterConversationManager>();

        // ActiveCharacter is the object last picked by SwitchActiveCharacter, or whatever was
        // assigned to it directly.
        charConMan.ActiveCharacter.GetComponent<ScreenFadeCallbackEvent>().ScreenFade();

        Stop();
    }
}
