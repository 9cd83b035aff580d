using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the add-task entries, and puts back the ones taken off the chart
/// </summary>
public class GanttTaskList : MonoBehaviour
{
    public List<GanttTask> Tasks;

    public void ResetTask(ETaskIDs taskId)
    {
        foreach (GanttTask task in Tasks)
        {
            if (task.TaskId == taskId)
                task.gameObject.SetActive(true);
        }
    }

    public void ResetTaskList()
    {
        foreach (GanttTask task in Tasks)
        {
            task.gameObject.SetActive(true);
        }
    }
}
