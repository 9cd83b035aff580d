/*
 * In edit mode and at runtime, each time the component is enabled, names and initialises each
 * GanttTask in Tasks in list order with IDs TaskA onward. Description, effort and dependencies
 * come from GanttChartTaskList.TaskList.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Test : MonoBehaviour
{

    public List<GanttTask> Tasks;

    void OnEnable()
    {
        Debug.LogError("Works!");
        ETaskIDs[] tasksIDs = new ETaskIDs[] { ETaskIDs.TaskA, ETaskIDs.TaskB, ETaskIDs.TaskC, ETaskIDs.TaskD, ETaskIDs.TaskE, ETaskIDs.TaskF, ETaskIDs.TaskG, 
            ETaskIDs.TaskH, ETaskIDs.TaskI, ETaskIDs.TaskJ, ETaskIDs.TaskK, ETaskIDs.TaskL, 
            ETaskIDs.TaskM, ETaskIDs.TaskN, ETaskIDs.TaskO, ETaskIDs.TaskP, ETaskIDs.TaskQ, 
            ETaskIDs.TaskR, ETaskIDs.TaskS, ETaskIDs.TaskT, ETaskIDs.TaskU, ETaskIDs.TaskV};

        int count = 0;
        // The ID array has 22 entries, so Tasks must hold at most 22 items.
        foreach (GanttTask task in Tasks)
        {
            task.gameObject.name = string.Format("{0}", tasksIDs[count]);
            task.InitTask(tasksIDs[count], GanttChartTaskList.TaskList[tasksIDs[count]].TaskDescription,
                GanttChartTaskList.TaskList[tasksIDs[count]].TaskEffort, GanttChartTaskList.TaskList[tasksIDs[count]].TaskDependancies);
            count++;
        }
    }
}
