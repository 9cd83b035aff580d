/*
 * Dialogue System sequencer command that, when its first parameter is true, runs the screen fade
 * on one of two warehouse character objects and then ends at once.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;

public class SequencerCommandWarehouseFade : SequencerCommand
{
    public void Start()
    {
        bool enabled = GetParameterAsBool(0, false);

        if (!enabled)
        {
            Stop();
            return;
        }

        

        // Tries the first object. If looking it up or fading it throws, for example because Find
        // returns null, the second object is faded instead.
        try
        {
            var fadeLeon = GameObject.Find("Leon").GetComponent<ScreenFadeCallbackEvent>();
            fadeLeon.ScreenFade();
        }
        catch (System.Exception)
        {
            var fadeLukas = GameObject.Find("Lukas Novac").GetComponent<ScreenFadeCallbackEvent>();
            fadeLukas.ScreenFade();
        }

        Debug.LogError("Should screen fade");

        Stop();
    }
}
