/*
 * Dialogue System sequencer command that, when its first parameter is true, runs the screen fade
 * on the conversation trigger of the office map's current location and then ends at once.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{

    public class SequencerCommandOfficeConversation : SequencerCommand
    {
        public void Start()
        {
            bool enabled = GetParameterAsBool(0, false);

            if (!enabled)
            {
                Stop();
                return;
            }

            var officeMap = GameObject.Find("OfficeMap").GetComponent<OfficeMap>();
            // Goes from the OfficeMap object to its current location, then to that location's
            // conversation trigger, and calls ScreenFade on the trigger's ScreenFadeCallbackEvent.
            officeMap._currentLocation.ConversationTrigger.GetComponent<ScreenFadeCallbackEvent>().ScreenFade();
            Debug.LogError("Should screen fade");

            Stop();
        }
    }
}
