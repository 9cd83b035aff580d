using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A place for a row on the Gantt chart, knowing whether the pointer is over it
/// </summary>
public class GanttChartDataSlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GanttChartDataRow DataRowInSlot;
    public bool HoveringOver;

    public RectTransform SlotRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        HoveringOver = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HoveringOver = false;
    }
}
