/*
 * Asks Events.Popup to toggle the popup of type PopupType.
 */
using FullInspector;
using UnityEngine;

public class TogglePopupEvent : MonoBehaviour 
{
	public EPopupTypes PopupType;

	public void TogglePopup()
	{
		Events.Popup.TogglePopup(PopupType);
	}
}
