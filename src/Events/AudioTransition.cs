/*
 * TranslationAudioTrack's static relay hands the clip to each OnAudioTransition subscriber, and
 * does nothing when none is subscribed.
 */
using UnityEngine;

namespace Events
{
	public class AudioTransition
	{
		public delegate void AudioTransitionHandler(AudioClip clipToPlay);
		public static event AudioTransitionHandler OnAudioTransition;

		public static void TransitionAudioTrack(AudioClip clipToPlay)
		{
			if (OnAudioTransition != null)
			{
				OnAudioTransition(clipToPlay);
			}
		}
	}
}
