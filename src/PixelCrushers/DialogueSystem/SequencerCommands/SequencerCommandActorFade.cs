/*
 * Dialogue System sequencer command that hides the object named "Console" and, when its first
 * parameter is true, fades the console image in while fading the NPC portrait out. Both fades take
 * 0.5 seconds.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandActorFade : SequencerCommand
    {
        public GameObject Console;
        public Image ConsoleImage;

        public void Start()
        {
            // The first sequencer parameter turns the fade on. A missing or false parameter means
            // no fade.
            bool enabled = GetParameterAsBool(0, false);

            Console = GameObject.Find("Console");
            ConsoleImage = Console.GetComponent<Image>();

            
            // The console is made transparent before the parameter is checked, so it ends up
            // hidden even when the command is disabled.
            ConsoleImage.canvasRenderer.SetAlpha(0f);

            if (!enabled)
            {
                Stop();
                return;
            }
            Debug.LogError("Should fade actor");

            // FadeWrapper starts FadeAlphaWrapper and then starts the console cross-fade, so the
            // portrait fade-out and the console fade-in run over the same half second.
            StartCoroutine(FadeWrapper());

            Stop();
        }

        IEnumerator FadeWrapper()
        {
            StartCoroutine(FadeAlphaWrapper());
            Debug.LogError("Should crossfade alpha");
            // The false argument means the fade runs on scaled time, so a time scale of zero would
            // stop it.
            ConsoleImage.CrossFadeAlpha(1f, 0.5f, false);

            yield return new WaitForEndOfFrame();
        }

        IEnumerator FadeAlphaWrapper()
        {
            Debug.LogError("FadeAlphaWrapper");
            var npc = GameObject.Find("NPC Portrait Image").GetComponent<Image>();

            // Looks the portrait up by name each time. If nothing is named "NPC Portrait Image",
            // Find returns null and this line throws.
            npc.CrossFadeAlpha(0f, 0.5f, false);

            yield return new WaitForSeconds(0.5f);
        }
    }
}
