/*
 * One week column: it shows its start date and shades its panel and days light or dark by the
 * parity of the week index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Strings;

public class GanttChartWeek : MonoBehaviour
{
    public GanttChartDay[] DaySections;

    public DateTime WeekBeginning;

    public Text Date;

    public Image GraphPanel;

    public Color Light;
    public Color Dark;

    public RectTransform WeekRectTransform
    {
        get
        {
            return GetComponent<RectTransform>();
        }
    }

	/// <summary>
	/// Alternating parity gives neighbouring columns contrasting shades.
	/// </summary>
	public void InitWeek(DateTime weekBeginning, int weekIndex)
    {
        WeekBeginning = weekBeginning;

        Date.text = weekBeginning.ToString(DateFormatting.EnUK);

        for (int i = 0; i < DaySections.Length; i++)
        {
            var day = DaySections[i];

            day.InitDayColor(weekIndex.IsEven());
        }

        GraphPanel.color = weekIndex.IsEven() ? Light : Dark;
    }
}
