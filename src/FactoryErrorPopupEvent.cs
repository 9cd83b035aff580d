/*
 * Asks Events.Popup to show the factory error popup for ErrorType.
 */
using FullInspector;
using UnityEngine;

public class FactoryErrorPopupEvent : MonoBehaviour 
{
    public EFactoryErrorTypes ErrorType;

	public void DisplayError()
	{
		Events.Popup.ToggleErrorPopup(ErrorType);
	}
}
