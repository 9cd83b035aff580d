/*
 * An entry in the list of tasks that can be added to the Gantt chart: InitTask fills its texts,
 * and SelectTask hands its id to the manager and hides the entry until the list turns it on again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An entry of the add-task list: choosing it puts the task on the Gantt chart
/// </summary>
public class GanttTask : MonoBehaviour
{
    public ETaskIDs TaskId;

    public GanttChartManager GanttManager;

    public Text DescriptionText;
    public Text EffortText;
    public Text DependanciesText;

    public void InitTask(ETaskIDs taskId, string description, int effort, List<ETaskIDs> dependancies)
    {
        TaskId = taskId;
        DescriptionText.text = description;
        EffortText.text = string.Format("{0} days", effort);
        // None entries are dropped, so a task whose only dependency is None shows an empty text.
        DependanciesText.text = string.Join(", ", dependancies.Where(dependancy => dependancy != ETaskIDs.None).Select(dependancy => dependancy.ToString()).ToArray());
    }

    public void SelectTask()
    {
        GanttManager.AddNewDataRow(TaskId);
        gameObject.SetActive(false);
    }
}
