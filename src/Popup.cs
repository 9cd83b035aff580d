/*
 * The base for popups: while enabled it listens for toggle events and flips its panel's active
 * state when an event names its own type. Subclasses set the type in Awake and extend OnEnable and
 * OnDisable, calling base so that the toggle subscription is added and removed in pairs.
 */
using UnityEngine;

/// <summary>
/// A popup panel that TogglePopupEvent shows and hides by its type
/// </summary>
public class Popup : MonoBehaviour, IPopup
{
    public GameObject PopupPanel;
    public EPopupTypes Type;

    public GameObject PopupObject
    {
        get { return PopupPanel; }
    }

    public EPopupTypes PopupType
    {
        get { return Type; }
        set { Type = value; }
    }

    public virtual void OnEnable()
    {
        Events.Popup.OnTogglePopup += TogglePopup;
    }

    public virtual void OnDisable()
    {
        Events.Popup.OnTogglePopup -= TogglePopup;
    }

    private void TogglePopup(EPopupTypes type)
    {
        if (type != PopupType)
            return;

        if (PopupObject.activeSelf)
            HidePopup();
        else
            ShowPopup();
    }

    public void ShowPopup()
    {
        PopupObject.SetActive(true);
    }

    public void HidePopup()
    {
        PopupObject.SetActive(false);
    }
}
