/*
 * Static relays carry two UI requests: toggling the hotspot preview and fading the screen. Fading
 * has two separate events. The plain FadeScreen overload raises OnScreenFade, while the callback
 * overload raises only OnScreenFadeCallback.
 */
using FullInspector;
using UnityEngine;
using System;

namespace Events
{
    public class UI
    {
		#region Hotspot Preview
        public delegate void HotSpotPreviewHandler(bool toggleState);
        public static event HotSpotPreviewHandler OnHotSpotPreview;

        public static void ToggleHotspotPreview(bool toggleState)
        {
            if (OnHotSpotPreview != null)
            {
                OnHotSpotPreview(toggleState);
            }
        }
		#endregion

		#region Screen Fade
		public delegate void ScreenFadeHandler(EFadeTypes fadeType);
		public static event ScreenFadeHandler OnScreenFade;

        public delegate void ScreenFadeCallbackHandler(EFadeTypes fadeType, Action callback);
        public static event ScreenFadeCallbackHandler OnScreenFadeCallback;

        public static void FadeScreen(EFadeTypes fadeType)
        {
            if (OnScreenFade != null)
            {
                OnScreenFade(fadeType);
            }
        }

        /// <summary>
        /// If nothing subscribes to OnScreenFadeCallback, the callback never runs, and code waiting
        /// on it, such as ScreenFadeCallbackEvent's UnityEvent, does not continue.
        /// </summary>
        public static void FadeScreen(EFadeTypes fadeType, Action callback)
        {
            if (OnScreenFadeCallback != null)
            {
                OnScreenFadeCallback(fadeType, callback);
            }
        }
        #endregion
    }
}
