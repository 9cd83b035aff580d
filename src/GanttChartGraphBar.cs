using UnityEngine;

/// <summary>
/// A task's bar across the weeks of the Gantt chart
/// </summary>
public class GanttChartGraphBar : MonoBehaviour
{
    public ETaskIDs BarId;
    public int BarLength;

    public GameObject MissingDependancyWarning;

    public RectTransform BarRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public void InitBar(ETaskIDs id, int length)
    {
        BarId = id;
        BarLength = length;
    }

    public void ToggleMissingDependancies(bool toggleState)
    {
        MissingDependancyWarning.SetActive(toggleState);
    }
}
