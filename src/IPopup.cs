/*
 * Defines a popup that exposes its GameObject and settable type, and can be shown or hidden.
 */
using UnityEngine;

public interface IPopup
{
    GameObject PopupObject { get; }
    EPopupTypes PopupType { get; set; }

    void ShowPopup();
    void HidePopup();
}
