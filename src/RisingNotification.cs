/*
 * InitNotification makes the text fully opaque, starts fading it to transparent over LifeTime, and
 * runs a coroutine that moves it up from its anchor each frame, then despawns the object through
 * TrashMan.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short text over an item that rises and fades, then despawns itself
/// </summary>
public class RisingNotification : MonoBehaviour
{
    public Text NotificationText;
    public float RiseSpeed = 40f;
    public float LifeTime = 1f;

    public void InitNotification(string notificationText)
    {
        NotificationText.text = notificationText;
        NotificationText.canvasRenderer.SetAlpha(1f);
        NotificationText.CrossFadeAlpha(0f, LifeTime, false);

        StartCoroutine(Rise());
    }

    private IEnumerator Rise()
    {
        RectTransform rect = GetComponent<RectTransform>();
        rect.anchoredPosition = Vector2.zero;

        for (float time = 0f; time < LifeTime; time += Time.deltaTime)
        {
            // The speed is per second: at 40 over 1 second the text climbs about 40 units.
            rect.anchoredPosition += new Vector2(0f, RiseSpeed * Time.deltaTime);
            yield return null;
        }

        TrashMan.despawn(gameObject);
    }
}
