/*
 * While enabled, replaces the music source's clip with each clip an audio transition event carries
 * and plays it from the start.
 */
using UnityEngine;

/// <summary>
/// Plays the clip each AudioTransitionEvent asks for
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    public AudioSource MusicSource;

    public void OnEnable()
    {
        Events.AudioTransition.OnAudioTransition += PlayClip;
    }

    public void OnDisable()
    {
        Events.AudioTransition.OnAudioTransition -= PlayClip;
    }

    private void PlayClip(AudioClip clipToPlay)
    {
        MusicSource.Stop();
        MusicSource.clip = clipToPlay;
        MusicSource.Play();
    }
}
