/*
 * Requests a fade of FadeType, then invokes OnStartFade immediately without waiting for the fade
 * to finish.
 */
using FullInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Internal;

public class ScreenFadeEvent : MonoBehaviour 
{
	public UnityEvent OnStartFade;

    public EFadeTypes FadeType;

	public void ScreenFade()
	{
		Events.UI.FadeScreen(FadeType);

		if (OnStartFade != null)
		{
			OnStartFade.Invoke();
		}
	}
}
