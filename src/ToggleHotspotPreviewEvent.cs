/*
 * Sends TogglePreviewState to hotspot preview subscribers through Events.UI when called.
 */
using FullInspector;
using UnityEngine;

public class ToggleHotspotPreviewEvent : MonoBehaviour 
{
	public bool TogglePreviewState;

	public void ToggleHotspotPreview()
	{
		Events.UI.ToggleHotspotPreview(TogglePreviewState);
	}
}
