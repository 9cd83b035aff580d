/*
 * A popup of the incorrect-action type that, while enabled, takes each factory error event, looks
 * up that error type's text and shows its panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FactoryErrorPopup : Popup
{
    public Text ErrorText;

    public void Awake()
    {
        PopupType = EPopupTypes.IncorrectAction;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        Events.Popup.OnErrorPopup += ShowError;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Events.Popup.OnErrorPopup -= ShowError;
    }

    private void ShowError(EFactoryErrorTypes errorType)
    {
        ErrorText.text = Strings.ErrorPopup.FactoryErrorStrings[errorType];
        ShowPopup();
    }
}
