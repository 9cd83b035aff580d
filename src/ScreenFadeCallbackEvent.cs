/*
 * Starts a fade of FadeType and passes OnFadeoutComplete's Invoke as the callback, so the
 * UnityEvent's listeners run only when the fade subscriber calls back.
 */
using FullInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Internal;

public class ScreenFadeCallbackEvent : MonoBehaviour 
{
	public UnityEvent OnFadeoutComplete;

	public EFadeTypes FadeType;

	public void ScreenFade()
	{
		Debug.LogError("SCREENFADE");
		if (OnFadeoutComplete != null)
		{
			Events.UI.FadeScreen(FadeType, OnFadeoutComplete.Invoke);
		}
	}
}
