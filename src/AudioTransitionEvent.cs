/*
 * Raises an audio transition to ClipToPlay on demand, or on every enable when PlayOnEnable is set.
 */
using FullInspector;
using UnityEngine;

public class AudioTransitionEvent : MonoBehaviour
{
	public AudioClip ClipToPlay;
	public bool PlayOnEnable;

	public void OnEnable()
	{
		if (PlayOnEnable)
		{
			TransitionToNewClip();
		}
	}

	public void TransitionToNewClip()
	{
		Events.AudioTransition.TransitionAudioTrack(ClipToPlay);
	}
}
