/*
 * Each time the object is enabled, caches its ScrollRect on first use and calls ResetToTop on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectReset : MonoBehaviour {

    ScrollRect _scrollRect;

    public void OnEnable()
    {
        if (_scrollRect == null)
        {
            _scrollRect = GetComponent<ScrollRect>();
        }
        _scrollRect.ResetToTop();
	}

}
