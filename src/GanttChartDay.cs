using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A day column of a Gantt chart week
/// </summary>
public class GanttChartDay : MonoBehaviour
{
    public DayOfWeek DayId;

    public Image DayImage;

    public Color Light;
    public Color Dark;

    public RectTransform DayRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public void InitDayColor(bool isEvenWeek)
    {
        DayImage.color = isEvenWeek ? Light : Dark;
    }
}
