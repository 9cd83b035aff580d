/*
 * A message-type popup that, while enabled, writes the text of each message popup event and shows
 * its panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePopup : Popup
{
    public Text MessageText;

    public void Awake()
    {
        PopupType = EPopupTypes.Message;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        Events.Popup.OnMessagePopup += ShowMessage;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Events.Popup.OnMessagePopup -= ShowMessage;
    }

    private void ShowMessage(string message)
    {
        MessageText.text = message;
        ShowPopup();
    }
}
