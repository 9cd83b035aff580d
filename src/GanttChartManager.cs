/*
 * Builds and maintains a Gantt chart where each task added from the shared task table gets a row
 * in the first free slot and a bar drawn over a grid of week columns. ActiveDataRows holds the
 * schedule order: each row starts where the row before it ends, and the first row starts now.
 * Dropping a dragged row onto an occupied slot moves it to that position, and ReorganiseDates then
 * recomputes every date and rebuilds every bar. Start must run before any row is added, because
 * bar placement reads the first week's day size. Confirming publishes the ordered task ids
 * together with the total and the limit in days.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using UnityEngine;
using UnityEngine.Assertions.Comparers;
using UnityEngine.Events;
using UnityEngine.UI;

public class GanttChartManager : MonoBehaviour
{
	/// <summary>
	/// Limit in days. Going over it when adding a row shows a popup, and the limit is passed along
	/// when the order is confirmed.
	/// </summary>
	private readonly int _maxDays = 45;
    /// <summary>
    /// Invoked after the prioritised order is published. The null check lets it be left unassigned.
    /// </summary>
    public UnityEvent OnOrderConfirmation; 

	public GameObject DataRowPrefab;
    public GameObject GanttGraphBarPrefab;
    public GameObject GanttChartWeekPrefab;

    public GameObject AddTaskList;

    public GameObject ConfirmButton;

    /// <summary>
    /// Fixed row positions, filled in list order. When rows are shifted, index i of this list is
    /// used as the slot for schedule position i.
    /// </summary>
    public List<GanttChartDataSlot> DataSlots;

    /// <summary>
    /// Schedule order. Dates chain through this list, and this order is what gets confirmed.
    /// </summary>
    public List<GanttChartDataRow> ActiveDataRows;
    public List<GanttChartWeek> ActiveWeeks;
    /// <summary>
    /// After a rebuild, bars are matched back to their rows by BarId.
    /// </summary>
    public List<GanttChartGraphBar> ActiveBars;

    public RectTransform DataRowContainer;
    public RectTransform WeekColumnContainer;
    public RectTransform GraphBarContainer;
	public RectTransform DragContainer;

	public GanttTaskList TaskList;

    /// <summary>
    /// The row being dragged. It must be set before RequestEndpoint, AssignToSlot, SwitchPriority
    /// or ReshufflePriority run, since they all read it.
    /// </summary>
    public GanttChartDataRow SelectedRow;

    /// <summary>
    /// Kept equal to the number of active rows. AddNewDataRow uses it to find the previous row.
    /// </summary>
    private int _rowCount;
    private int _weekCount;
    /// <summary>
    /// Only its zero case matters: it marks the first bar, which records _startDayBuffer.
    /// </summary>
    private int _barCount;

    /// <summary>
    /// Weekday number (Sunday is 0) of the first bar's start date. Adding it lets bars be counted
    /// in whole weeks from the start of the first week.
    /// </summary>
    private int _startDayBuffer;
    private int _totalDays;
    private float _weekWidth;
    /// <summary>
    /// X offset of the week that GetActiveWeek last chose. It is set there as a side effect and
    /// read straight after by AddGanttGraphBar.
    /// </summary>
    private float _weekBuffer;

    /// <summary>
    /// Size of one day cell. A bar's width is its length in days times this width.
    /// </summary>
    private Vector2 _daySize;

    private bool _taskListOpen;

	void Start ()
    {
        _rowCount = 0;
        _weekCount = 0;
        _barCount = 0;
        _startDayBuffer = 0;

	    ActiveDataRows = new List<GanttChartDataRow>();
        ActiveWeeks = new List<GanttChartWeek>();
        ActiveBars = new List<GanttChartGraphBar>();

        // Week columns are placed at multiples of this width.
        _weekWidth = GanttChartWeekPrefab.GetComponent<RectTransform>().sizeDelta.x;

        InitWeeks();

        // Safe only because InitWeeks has just built at least one week.
        _daySize = ActiveWeeks[0].DaySections[0].DayRectTransform.sizeDelta;
	}

    private void InitWeeks()
    {
        // Eleven columns are built up front. GetActiveWeek adds more when a bar falls past the
        // last one.
        for (int i = 0; i < 11; i++)
        {
            AddNewWeekColumn();
        }

        // In Unity UI the last sibling draws in front, so bars appear above the week columns.
        GraphBarContainer.SetAsLastSibling();
    }

    public void AddNewDataRow(ETaskIDs taskId)
    {
        var task = GanttChartTaskList.TaskList[taskId];
        GameObject rowPrefab = TrashMan.spawn(DataRowPrefab, new Vector3(), new Quaternion());
        var row = rowPrefab.GetComponent<GanttChartDataRow>();

        rowPrefab.transform.SetParent(DataRowContainer, false);
        rowPrefab.name = string.Format("DataRow - {0}", taskId);

        System.DateTime startDate = new System.DateTime();
        System.DateTime endDate = new System.DateTime();

        row.GanntManager = this;

        // Example: with efforts of 2 then 4, the first row runs from now to now+2 days and the
        // second from now+2 to now+6.
        if (_rowCount == 0)
        {
            startDate = System.DateTime.Now;
            endDate = startDate.AddDays(task.TaskEffort);
        }
        else
        {
            startDate = ActiveDataRows[_rowCount - 1].EndDate;
            endDate = startDate.AddDays(task.TaskEffort);
        }

        row.InitRow(task.TaskId, task.TaskDescription, task.TaskDependancies, task.TaskEffort, startDate, endDate);
        // Must come before the bar is created, because the bar's y position comes from the slot
        // the row is given here.
        AssignToSlotList(row);

        var bar = AddGanttGraphBar(row.RowId, startDate, row.ContainingSlot.SlotRectTransform, task.TaskEffort);

        // The row is added before the dependency check so HasMissingDependancies can find its
        // index.
        ActiveDataRows.Add(row);

        if (HasMissingDependancies(task))
        {
            bar.ToggleMissingDependancies(true);
        }
        else
        {
            bar.ToggleMissingDependancies(false);
        }

        _rowCount++;
        _totalDays += task.TaskEffort;

        if (_rowCount > 0)
        {
            ConfirmButton.SetActive(true);
        }

        // Example: adds totalling 46 days exceed 45, so the popup appears. It appears again on
        // every later add while the total stays over.
        if (_totalDays > _maxDays)
        {
            string message = string.Format("Project time estimate exceeds {0} days - ({1} days)", _maxDays, _totalDays);

            Events.Popup.ToggleMessagePopup(message);
        }
    }

    private void AddNewWeekColumn()
    {
        GameObject weekObject = TrashMan.spawn(GanttChartWeekPrefab, new Vector3(), new Quaternion());
        var gcWeek = weekObject.GetComponent<GanttChartWeek>();

        weekObject.transform.SetParent(WeekColumnContainer, false);

        // Week n sits at x = n × week width. The container widens by one week each time, so its
        // scroll extent keeps growing.
        Vector2 position = new Vector2(_weekWidth*_weekCount, 0);
        gcWeek.WeekRectTransform.anchoredPosition = position;
        WeekColumnContainer.sizeDelta += new Vector2(_weekWidth, 0);

        weekObject.name += string.Format(" - {0}", _weekCount);

        // The first week begins now, not on a fixed weekday. Each later week begins 7 days after
        // the previous one.
        if (_weekCount == 0)
        {
            gcWeek.InitWeek(System.DateTime.Now, _weekCount);
        }
        else
        {
            var weekStart = ActiveWeeks[_weekCount - 1].WeekBeginning.AddDays(7);

            gcWeek.InitWeek(weekStart, _weekCount);
        }

        ActiveWeeks.Add(gcWeek);

        _weekCount++;
    }

    /// <summary>
    /// Places a bar using the week that earlier bars have filled plus the start weekday. Its width
    /// is days × day width, and its y is taken from the row's slot.
    /// </summary>
    private GanttChartGraphBar AddGanttGraphBar(ETaskIDs taskId, System.DateTime barStartDate, RectTransform dataRowRectTransform, int taskLength)
    {
        GameObject barObject = TrashMan.spawn(GanttGraphBarPrefab, new Vector3(), new Quaternion());
        var gcBar = barObject.GetComponent<GanttChartGraphBar>();

        barObject.name = string.Format("{0} graph bar", taskId);

        barObject.transform.SetParent(GraphBarContainer, false);
        barObject.transform.localScale = Vector3.one;

        GanttChartWeek week;

        if (_barCount == 0)
        {
            week = GetActiveWeek();

            _startDayBuffer = (int)barStartDate.DayOfWeek;
        }
        else
        {
            week = GetActiveWeek();
        }

        var startDay = barStartDate.DayOfWeek;

        // Subtracting half a day width from the matched weekday cell's x gives the bar's start,
        // and _weekBuffer then shifts it into the chosen week's column.
        RectTransform dayRect = week.DaySections.FirstOrDefault(day => day.DayId == startDay).DayRectTransform;

        var offset = dayRect.anchoredPosition.x - _daySize.x/2 + _weekBuffer;

        gcBar.InitBar(taskId, taskLength);
        gcBar.BarRectTransform.sizeDelta = new Vector2(_daySize.x * taskLength, gcBar.BarRectTransform.sizeDelta.y);
        gcBar.BarRectTransform.anchoredPosition = new Vector2(offset, dataRowRectTransform.anchoredPosition.y);

        ActiveBars.Add(gcBar);

        _barCount++;

        return gcBar;
    }

    /// <summary>
    /// Recomputes dates in list order starting from now, then despawns and rebuilds every bar in
    /// that same order. The order matters because GetActiveWeek sums the lengths of the bars
    /// already rebuilt, so each bar lands after the ones before it.
    /// </summary>
    private void ReorganiseDates()
    {
        for (int i = 0; i < ActiveDataRows.Count; i++)
        {
            if (i == 0)
            {
                System.DateTime startDate = System.DateTime.Now;
                System.DateTime endDate = startDate.AddDays(ActiveDataRows[i].TaskDuration);

                ActiveDataRows[i].InitDates(startDate, endDate);
            }
            else
            {
                var startDate = ActiveDataRows[i - 1].EndDate;
                var endDate = startDate.AddDays(ActiveDataRows[i].TaskDuration);
                ActiveDataRows[i].InitDates(startDate, endDate);
            }
        }

        foreach (var graphBar in ActiveBars)
        {
            TrashMan.despawn(graphBar.gameObject);
        }

        // Cleared before the rebuild so GetActiveWeek sums only the bars rebuilt so far.
        ActiveBars.Clear();

        foreach (var dataRow in ActiveDataRows)
        {
            AddGanttGraphBar(dataRow.RowId, dataRow.StartDate, dataRow.ContainingSlot.SlotRectTransform, dataRow.TaskDuration);
        }

        // Runs as a separate pass after every bar exists, since each row's flag is set on its
        // matching bar.
        foreach (var dataRow in ActiveDataRows)
        {
            var task = GanttChartTaskList.TaskList[dataRow.RowId];

            var bar = ActiveBars.FirstOrDefault(graphBar => graphBar.BarId == dataRow.RowId);

            if (HasMissingDependancies(task))
            {
                bar.ToggleMissingDependancies(true);
            }
            else
            {
                bar.ToggleMissingDependancies(false);
            }
        }
    }

    /// <summary>
    /// Example: bars of 3 and 5 days with a start buffer of 4 (Thursday) give (8+4)/7 = 1 by
    /// integer division. That selects week 1, and _weekBuffer becomes one week width.
    /// </summary>
    private GanttChartWeek GetActiveWeek()
    {
        var totalBarLength = ActiveBars.Sum(bar => bar.BarLength);

        var totalLengthWithBuffer = totalBarLength + _startDayBuffer;

        var numberOfWeeks = totalLengthWithBuffer / 7;

        _weekBuffer = numberOfWeeks * _weekWidth;

        // Adds columns until the needed index exists.
        while (numberOfWeeks > (ActiveWeeks.Count - 1))
        {
            AddNewWeekColumn();
        }

        return ActiveWeeks[numberOfWeeks];
    }

    /// <summary>
    /// Drop handler. If the hovered slot holds a row, the dragged row is moved there; otherwise it
    /// goes back to its base.
    /// </summary>
    public void RequestEndpoint()
    {
        if (ShouldSwapTasks())
        {
            ReshufflePriority();
        }
        else
        {
            AssignToBase();
        }
    }

    public void AssignToSlotList(GanttChartDataRow rowToAssign)
    {
        // LINQ First throws if no slot is free.
        var dataSlot = DataSlots.First(slot => slot.DataRowInSlot == null);

        dataSlot.DataRowInSlot = rowToAssign;
        rowToAssign.AssignToSlot(dataSlot);
    }

	public void AssignToSlot()
	{
		// Throws if no slot is hovered.
		var dataSlot = DataSlots.First(slot => slot.HoveringOver);

		dataSlot.DataRowInSlot = SelectedRow;
		SelectedRow.AssignToSlot(dataSlot);
	}

	public void AssignToBase()
	{
		SelectedRow.SetToBase();
		SelectedRow = null;
	}

    public bool ShouldSwapTasks()
    {
        // Finds a hovered slot that already holds a row.
        var slot = DataSlots.FirstOrDefault(dataSlot => dataSlot.HoveringOver && dataSlot.DataRowInSlot);

        return slot != null;
    }

    /// <summary>
    /// Swaps the two rows' slots and list positions, leaving the rows between them in place;
    /// ReshufflePriority instead shifts those rows.
    /// </summary>
    public void SwitchPriority()
    {
        var slot = DataSlots.FirstOrDefault(dataSlot => dataSlot.HoveringOver && dataSlot.DataRowInSlot != null);

        if (slot == null)
        {
            AssignToBase();
            return;
        }

        var selectedSlot = SelectedRow.ContainingSlot;

        var otherRow = slot.DataRowInSlot;

        SelectedRow.AssignToSlot(slot);
        otherRow.AssignToSlot(selectedSlot);

        int selectedIndex = ActiveDataRows.IndexOf(SelectedRow);
        int otherIndex = ActiveDataRows.IndexOf(otherRow);

        ActiveDataRows.Swap(selectedIndex, otherIndex);

        ReorganiseDates();
    }

    /// <summary>
    /// Example: moving the row at index 3 onto index 1 shifts the rows at 1 and 2 into slots 2 and
    /// 3, puts the selected row in slot 1, and then moves it from position 3 to position 1 in the
    /// list.
    /// </summary>
    public void ReshufflePriority()
    {
        var slot = DataSlots.FirstOrDefault(dataSlot => dataSlot.HoveringOver && dataSlot.DataRowInSlot != null);

        if (slot == null)
        {
            AssignToBase();
            SelectedRow = null;
            return;
        }

        var otherRow = slot.DataRowInSlot;

        var selectedIndex = ActiveDataRows.IndexOf(SelectedRow);
        var otherIndex = ActiveDataRows.IndexOf(otherRow);

        if (selectedIndex > otherIndex)
        {
            for (var i = otherIndex; i < selectedIndex; i++)
            {
                var rowToMove = ActiveDataRows[i];

                if (rowToMove == SelectedRow) continue;

                var slotAhead = DataSlots[i+1];

                rowToMove.AssignToSlot(slotAhead);
            }
        }
        else
        {
            for (var i = otherIndex; i > selectedIndex; i--)
            {
                var rowToMove = ActiveDataRows[i];

                if (rowToMove == SelectedRow) continue;

                var slotBehind = DataSlots[i-1];

                rowToMove.AssignToSlot(slotBehind);
            }
        }

        SelectedRow.AssignToSlot(DataSlots[otherIndex]);

        var row = ActiveDataRows[selectedIndex];

        ActiveDataRows.RemoveAt(selectedIndex);

        // Removing first and then inserting at otherIndex leaves the selected row exactly where
        // the target row was, in either direction.
        ActiveDataRows.Insert(otherIndex, row);

        ReorganiseDates();

        SelectedRow = null;
    }

    /// <summary>
    /// Returns true when any dependency is absent from the chart or scheduled after the task. Only
    /// the first entry is checked for None.
    /// </summary>
    public bool HasMissingDependancies(GanttChartTask taskToCheck)
    {
        if (taskToCheck.TaskDependancies[0] == ETaskIDs.None)
        {
            return false;
        }

        bool answer = false;

        var itemToCheck = ActiveDataRows.FirstOrDefault(row => row.RowId == taskToCheck.TaskId);
        var currentIndex = ActiveDataRows.IndexOf(itemToCheck);
        
        var dependanciesInts = new List<int>();

        foreach (ETaskIDs dependancy in taskToCheck.TaskDependancies)
        {
            var taskDependency = ActiveDataRows.FirstOrDefault(row => row.RowId == dependancy);
            int dependancyIndex = ActiveDataRows.IndexOf(taskDependency);

            dependanciesInts.Add(dependancyIndex);
        }

        // Example: TaskK depends on F and H. With K at index 2 and H at index 4, 2 < 4, so the
        // result is true.
        foreach (int dependancy in dependanciesInts)
        {
            if (dependancy == -1)
            {
                answer = true;
                break;
            }

            if (currentIndex < dependancy)
            {
                answer = true;
                break;
            }
        }

        return answer;
    }

    public void ToggleTaskList()
    {
        _taskListOpen = !_taskListOpen;

        AddTaskList.SetActive(_taskListOpen);
    }

    public void CloseTaskList()
    {
        _taskListOpen = false;

        AddTaskList.SetActive(_taskListOpen);
    }

    /// <summary>
    /// Removes a row and its bar. The bar is taken at the row's index, relying on ActiveBars
    /// keeping the same order as ActiveDataRows.
    /// </summary>
    public void RemoveTask(ETaskIDs taskId)
    {
        var row = ActiveDataRows.FirstOrDefault(task => task.RowId == taskId);
        var index = ActiveDataRows.IndexOf(row);

        TrashMan.despawn(row.gameObject);

        var bar = ActiveBars[index];
        TrashMan.despawn(bar.gameObject);
        ActiveBars.Remove(bar);

        _rowCount--;
        // Reset so the rebuild in ReorganiseDates records the start buffer again from the new
        // first bar.
        _barCount = 0;
        _totalDays -= row.TaskDuration;

        ActiveDataRows.Remove(row);

        // Rows after the removed one each move up one slot.
        for (int i = index; i < ActiveDataRows.Count; i++)
        {
            var rowToMove = ActiveDataRows[i];

            var newDataSlot = DataSlots[i];
            var oldDataSlot = rowToMove.ContainingSlot;

            // Clearing the old slot leaves the last one free for AssignToSlotList.
            oldDataSlot.DataRowInSlot = null;

            rowToMove.AssignToSlot(newDataSlot);
        }

        ReorganiseDates();

        if (_rowCount == 0)
        {
            ConfirmButton.SetActive(false);
        }

        TaskList.ResetTask(taskId);
    }

    /// <summary>
    /// Despawns all rows and bars and resets the counters and the task list. Week columns are kept.
    /// </summary>
    public void ClearActiveTasks()
    {
        foreach (var dataRow in ActiveDataRows)
        {
            TrashMan.despawn(dataRow.gameObject);
        }

        foreach (var graphBar in ActiveBars)
        {
            TrashMan.despawn(graphBar.gameObject);
        }

        _rowCount = 0;
        _barCount = 0;
        _totalDays = 0;

        ActiveDataRows.Clear();
        ActiveBars.Clear();

        ConfirmButton.SetActive(false);

        TaskList.ResetTaskList();
    }

    /// <summary>
    /// The published list follows the chart order, followed by the OnOrderConfirmation callback.
    /// </summary>
    public void ConfirmTaskPrioritisation()
    {
        var prioritisedTasks = new List<ETaskIDs>();

        foreach (var dataRow in ActiveDataRows)
        {
            prioritisedTasks.Add(dataRow.RowId);
        }

        Events.TaskPrioritisation.ConfirmTaskPrioritisation(_totalDays, _maxDays, prioritisedTasks);

        if (OnOrderConfirmation != null)
        {
            OnOrderConfirmation.Invoke();
        }
    }
}
