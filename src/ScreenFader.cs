/*
 * Fades a full-screen Image in response to Events.UI fade requests. InitFade starts one coroutine
 * per fade type. Each waits one second, sets the image transparent, cross-fades it to opaque and
 * then fires OnFadeoutWait, where the callback overload registers its action. OutThenIn then waits
 * FadeDelayTime, fades back to transparent and deactivates the image. Listeners are removed after
 * each fade, so a registered callback runs once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ScreenFader : MonoBehaviour
{
    public UnityEvent OnFadeoutWait;
    public UnityEvent OnFadeoutFinish;

    public float FadeTime;
    public float FadeDelayTime;
    public Image FadeImage;

    public void OnEnable()
    {
        // Both event signatures route to InitFade, one with a completion callback and one without.
        Events.UI.OnScreenFade += InitFade;
        Events.UI.OnScreenFadeCallback += InitFade;
    }

    public void OnDisable()
    {
        Events.UI.OnScreenFade -= InitFade;
        Events.UI.OnScreenFadeCallback -= InitFade;
    }

    public void InitFade(EFadeTypes fadeType)
    {
        switch (fadeType)
        {
            // In and InThenOut start no fade.
            case EFadeTypes.In:
                break;
            case EFadeTypes.Out:
                StartCoroutine(FadeOut());
                break;
            case EFadeTypes.InThenOut:
                break;
            case EFadeTypes.OutThenIn:
                StartCoroutine(InAndOutFade());
                break;
        }
    }

    public void InitFade(EFadeTypes fadeType, Action callback)
    {
        switch (fadeType)
        {
            case EFadeTypes.In:
                break;
            case EFadeTypes.Out:
                // The callback becomes a listener that fires once the image is opaque and is
                // cleared when the coroutine ends.
                OnFadeoutWait.AddListener(callback.Invoke);
                StartCoroutine(FadeOut());
                break;
            case EFadeTypes.InThenOut:
                break;
            case EFadeTypes.OutThenIn:
                OnFadeoutWait.AddListener(callback.Invoke);
                StartCoroutine(InAndOutFade());
                break;
        }
    }

    public IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(1); //We're probably trying to fade immediately.

        // Starting from zero makes the fade run from fully transparent, even if an earlier fade
        // left the image opaque.
        FadeImage.canvasRenderer.SetAlpha(0.0f);
        yield return StartCoroutine(CrossFadeAlpha(FadeImage, 1.0f, FadeTime, true, false));

        if (OnFadeoutWait != null)
            OnFadeoutWait.Invoke();

        // Clearing here stops callbacks from an earlier request from firing again on the next
        // fade.
        if (OnFadeoutWait != null)
        {
            Debug.LogError("Found listeners to remove");
            OnFadeoutWait.RemoveAllListeners();
        }
    }

    public IEnumerator FadeIn()
    {
        yield return new WaitForSeconds(1); //We're probably trying to fade immediately.

        FadeImage.canvasRenderer.SetAlpha(0.0f);
        yield return StartCoroutine(CrossFadeAlpha(FadeImage, 1.0f, FadeTime, true, false));

        if (OnFadeoutWait != null)
            OnFadeoutWait.Invoke();

        if (OnFadeoutWait != null)
        {
            Debug.LogError("Found listeners to remove");
            OnFadeoutWait.RemoveAllListeners();
        }
    }

    public IEnumerator InAndOutFade()
    {
        yield return new WaitForSeconds(1); //We're probably trying to fade immediately.

        FadeImage.canvasRenderer.SetAlpha(0.0f);
        yield return StartCoroutine(CrossFadeAlpha(FadeImage, 1.0f, FadeTime, true, false));

        if (OnFadeoutWait != null)            
            OnFadeoutWait.Invoke();

        // The image stays opaque for FadeDelayTime before fading back.
        yield return new WaitForSeconds(FadeDelayTime);
        // disableAfterFade deactivates the image once it is transparent, so it no longer covers
        // the screen.
        yield return StartCoroutine(CrossFadeAlpha(FadeImage, 0.0f, FadeTime, true, true));

        if (OnFadeoutWait != null)
        {
            Debug.LogError("Found listeners to remove");
            OnFadeoutWait.RemoveAllListeners();
        }
    }
    IEnumerator CrossFadeAlpha(Graphic graphicToFade, float to, float time, bool ignoreTime, bool disableAfterFade)
    {
        // Activates the image so the fade is rendered.
        if (!graphicToFade.gameObject.activeInHierarchy)
            graphicToFade.gameObject.SetActive(true);

        // Graphic.CrossFadeAlpha animates by itself, and passing ignoreTime as true makes it use
        // unscaled time.
        graphicToFade.CrossFadeAlpha(to, time, ignoreTime);

        // The wait is at least one second: a FadeTime of 0.5 waits 1 second, and a FadeTime of 2
        // waits 2 seconds.
        float fadeTime = (time < 1) ? 1 : time;

        yield return new WaitForSeconds(fadeTime);

        if (disableAfterFade)
            graphicToFade.gameObject.SetActive(false);
    }

    IEnumerator CrossFadeAlpha(Graphic graphicToFade, float to, float time, bool ignoreTime, bool disableAfterFade, Action callback)
    {
        if (!graphicToFade.gameObject.activeInHierarchy)
            graphicToFade.gameObject.SetActive(true);

        graphicToFade.CrossFadeAlpha(to, time, ignoreTime);

        float fadeTime = (time < 1) ? 1 : time;

        yield return new WaitForSeconds(fadeTime);

        if (disableAfterFade)
            graphicToFade.gameObject.SetActive(false);

        // Works like the overload above, then invokes the callback once the wait and any
        // deactivation are done.
        if(callback != null)
            callback.Invoke();
    }
}
