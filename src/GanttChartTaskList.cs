/*
 * Defines a fixed table of tasks keyed by task id. Each entry holds a description, an effort that
 * the chart treats as a number of days, and a list of prerequisite task ids. The chart looks tasks
 * up here when adding rows and when checking dependencies. The dependencies form chains: for
 * example, TaskL needs H, which needs G, which needs F, which needs B. So placing L correctly
 * requires that whole chain to sit above it.
 */
using System.Collections.Generic;
using Strings;

/// <summary>
/// A task entry. Its TaskId equals its dictionary key in every entry of the table.
/// </summary>
public struct GanttChartTask
{
    public ETaskIDs TaskId;
    public string TaskDescription;
    /// <summary>
    /// Days. The chart adds this to the start date and sums it against its day limit.
    /// </summary>
    public int TaskEffort;
    /// <summary>
    /// Prerequisite ids. A list whose first item is None means no prerequisites, and the chart
    /// checks only that first item for None.
    /// </summary>
    public List<ETaskIDs> TaskDependancies; 

    
    public GanttChartTask(ETaskIDs taskId, string taskDescription, int taskEffort, List<ETaskIDs> dependancies)
    {
        this.TaskId = taskId;
        this.TaskDescription = taskDescription;
        this.TaskEffort = taskEffort;
        this.TaskDependancies = dependancies;
    }
}

public class GanttChartTaskList : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Static and shared, so every chart reads the same entries. TaskK and TaskM each list two
	/// prerequisites, and every other entry lists one or None.
	/// </summary>
	public static Dictionary<ETaskIDs, GanttChartTask> TaskList = new Dictionary<ETaskIDs, GanttChartTask>()
	{
		{ETaskIDs.TaskA,
			new GanttChartTask(ETaskIDs.TaskA, 
							   GanttChartTaskStrings.TaskADescription, 
							   1, 
							   new List<ETaskIDs>(){ETaskIDs.None})},

	    {ETaskIDs.TaskB,
		    new GanttChartTask(ETaskIDs.TaskB,
							   GanttChartTaskStrings.TaskBDescription, 
							   2, 
							   new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskC,
		    new GanttChartTask(ETaskIDs.TaskC, 
								GanttChartTaskStrings.TaskCDescription, 
								4, 
								new List<ETaskIDs>(){ETaskIDs.TaskL})},

		{ETaskIDs.TaskD,
		    new GanttChartTask(ETaskIDs.TaskD, 
								GanttChartTaskStrings.TaskDDescription, 
								5, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskE,
		    new GanttChartTask(ETaskIDs.TaskE, 
								GanttChartTaskStrings.TaskEDescription, 
								3, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskF,
		    new GanttChartTask(ETaskIDs.TaskF, 
								GanttChartTaskStrings.TaskFDescription, 
								4, 
								new List<ETaskIDs>(){ETaskIDs.TaskB})},

		{ETaskIDs.TaskG,
		    new GanttChartTask(ETaskIDs.TaskG, 
								GanttChartTaskStrings.TaskGDescription, 
								4, 
								new List<ETaskIDs>(){ETaskIDs.TaskF})},

		{ETaskIDs.TaskH,
		    new GanttChartTask(ETaskIDs.TaskH, 
								GanttChartTaskStrings.TaskHDescription, 
								2, 
								new List<ETaskIDs>(){ETaskIDs.TaskG})},

		{ETaskIDs.TaskI,
		    new GanttChartTask(ETaskIDs.TaskI, 
								GanttChartTaskStrings.TaskIDescription, 
								5, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskJ,
		    new GanttChartTask(ETaskIDs.TaskJ, 
								GanttChartTaskStrings.TaskJDescription, 
								1, 
								new List<ETaskIDs>(){ETaskIDs.TaskN})},

		{ETaskIDs.TaskK,
		    new GanttChartTask(ETaskIDs.TaskK, 
								GanttChartTaskStrings.TaskKDescription, 
								4, 
								new List<ETaskIDs>(){ETaskIDs.TaskF, ETaskIDs.TaskH})},

		{ETaskIDs.TaskL,
		    new GanttChartTask(ETaskIDs.TaskL, 
								GanttChartTaskStrings.TaskLDescription, 
								5, 
								new List<ETaskIDs>(){ETaskIDs.TaskH})},

		{ETaskIDs.TaskM,
		    new GanttChartTask(ETaskIDs.TaskM, 
								GanttChartTaskStrings.TaskMDescription, 
								2, 
								new List<ETaskIDs>(){ETaskIDs.TaskC, ETaskIDs.TaskP})},

		{ETaskIDs.TaskN,
		    new GanttChartTask(ETaskIDs.TaskN, 
								GanttChartTaskStrings.TaskNDescription, 
								2, 
								new List<ETaskIDs>(){ETaskIDs.TaskM})},

		{ETaskIDs.TaskO,
		    new GanttChartTask(ETaskIDs.TaskO, 
								GanttChartTaskStrings.TaskODescription, 
								3, 
								new List<ETaskIDs>(){ETaskIDs.TaskN})},

		{ETaskIDs.TaskP,
		    new GanttChartTask(ETaskIDs.TaskP, 
								GanttChartTaskStrings.TaskPDescription, 
								5, 
								new List<ETaskIDs>(){ETaskIDs.TaskL})},

		{ETaskIDs.TaskQ,
		    new GanttChartTask(ETaskIDs.TaskQ, 
								GanttChartTaskStrings.TaskQDescription, 
								1, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskR,
		    new GanttChartTask(ETaskIDs.TaskR, 
								GanttChartTaskStrings.TaskRDescription, 
								1, 
								new List<ETaskIDs>(){ETaskIDs.TaskI})},

		{ETaskIDs.TaskS,
		    new GanttChartTask(ETaskIDs.TaskS, 
								GanttChartTaskStrings.TaskSDescription, 
								3, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskT,
		    new GanttChartTask(ETaskIDs.TaskT, 
								GanttChartTaskStrings.TaskTDescription, 
								1, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskU,
		    new GanttChartTask(ETaskIDs.TaskU, 
								GanttChartTaskStrings.TaskUDescription, 
								1, 
								new List<ETaskIDs>(){ETaskIDs.None})},

		{ETaskIDs.TaskV,
		    new GanttChartTask(ETaskIDs.TaskV, 
								GanttChartTaskStrings.TaskVDescription, 
								5, 
								new List<ETaskIDs>(){ETaskIDs.None})},
	};
}
