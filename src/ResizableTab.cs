/*
 * Tab button with a short title when closed and a long title when open; its content is shown only
 * when open. OpenTab hands clicks to TheTabManager, while InitOpen and InitClosed apply the two
 * visual states.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResizableTab : MonoBehaviour {

    public GameObject TabContent;

    public EDocuments DocumentType;

    public Button TabButton
    {
        get { return GetComponent<Button>(); }
    }

    public Text ButtonText
    {
        get { return TabButton.GetComponentInChildren<Text>(); }
    }

    public LayoutElement TabLayoutElement
    {
        get { return GetComponent<LayoutElement>(); }
    }

    public TabManager TheTabManager { get; set; }

    public string _closedText;
    public string _openText;

    public void Awake()
    {
        // Tabs whose DocumentType is None keep the titles set in the inspector.
        if (DocumentType != EDocuments.None)
        {
            _closedText = Strings.DocumentContentStrings.DocumentDictionary[DocumentType].ShortTitle;
            _openText = Strings.DocumentContentStrings.DocumentDictionary[DocumentType].LongTitle;
        }

        ButtonText.text = _closedText;
    }

    public void OpenTab()
    {
        TheTabManager.OpenTab(this);
    }

    public void InitOpen()
    {
        // The open tab's button is disabled, so it cannot be opened again while open.
        TabButton.interactable = false;
        ButtonText.text = _openText;
        TabContent.SetActive(true);
    }

    public void InitClosed()
    {
        TabButton.interactable = true;
        ButtonText.text = _closedText;
        TabContent.SetActive(false);
    }
}
