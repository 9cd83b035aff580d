using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A location on the map: its preview and main content come from the localised hotspot content
/// </summary>
public class MapHotSpot : MonoBehaviour
{
    public ELocationIds LocationId;

    public GameObject Preview;
    public Text PreviewTitle;
    public Text PreviewBody;
    public Text MainContent;

    public void OnEnable()
    {
        Events.UI.OnHotSpotPreview += TogglePreview;
    }

    public void OnDisable()
    {
        Events.UI.OnHotSpotPreview -= TogglePreview;
    }

    public void Awake()
    {
        HotSpotData content = Strings.MapHotSpotContent.HotSpotContent[LocationId];

        PreviewTitle.text = content.PreviewTitle;
        PreviewBody.text = content.PreviewContent;
        MainContent.text = content.MainContent;
    }

    private void TogglePreview(bool toggleState)
    {
        Preview.SetActive(toggleState);
    }
}
