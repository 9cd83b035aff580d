/*
 * Builds the Gantt management level in code and drives it with task-list clicks, simulated drags
 * and the confirm button, then checks rows, bars, dates, warnings, messages and scoring. The
 * constructor loads the level through Build and subscribes a static handler that records the star
 * count sent for the PDF. Add charts tasks by clicking them in the list, Drag fires the pointer
 * events of a drag-and-drop, and AssertChartInOrder checks the layout rules that must hold after
 * each change. Data reads the "Module4" DataManager that the confirmation fills.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static ETaskIDs;

public class GanttTests : GameTest
{
    readonly GanttChartManager _gantt;
    readonly GanttTaskList _list;
    /// <summary>
    /// Static because OnPdf is a static handler on a static event; it is reset for every test in
    /// the constructor.
    /// </summary>
    static int _pdfStars;

    public GanttTests()
    {
        LoadLevel(ELevel.GanttManagement, Build);
        _gantt = GameObject.Find("Gantt").GetComponent<GanttChartManager>();
        _list = _gantt.TaskList;
        _pdfStars = 0;
        // Removing before adding keeps a single subscription, even though every test instance
        // subscribes again.
        Events.PDF.OnPdfSetup -= OnPdf;
        Events.PDF.OnPdfSetup += OnPdf;
    }

    static void OnPdf(int stars, string a, string b, string c, string d) { _pdfStars = stars; }

    static RectTransform Rect(string name, GameObject parent = null)
    {
        // Image brings a RectTransform with it, so the cast holds.
        return (RectTransform)Make<Image>(name, parent).transform;
    }

    static void Build()
    {
        var gantt = Make<GanttChartManager>("Gantt");
        gantt.DataRowPrefab = Engine.Prefab("DataRow", go =>
        {
            var row = go.AddComponent<GanttChartDataRow>();
            row.TaskName = Make<Text>("Name", go);
            row.DurationText = Make<Text>("Duration", go);
            row.StartDateText = Make<Text>("Start", go);
            row.EndDateText = Make<Text>("End", go);
            Make<Button>("Remove", go).onClick.AddListener(row.RemoveTask);
        });
        gantt.GanttGraphBarPrefab = Engine.Prefab("Bar", go =>
            go.AddComponent<GanttChartGraphBar>().MissingDependancyWarning = Make<Image>("Warning", go).gameObject);
        gantt.GanttChartWeekPrefab = Engine.Prefab("Week", go =>
        {
            var week = go.AddComponent<GanttChartWeek>();
            // Each week is 70 wide with seven 10-wide day sections at x = 10 * i + 5, so one day
            // is 10 units; AssertChartInOrder relies on this scale for bar positions and widths.
            week.WeekRectTransform.sizeDelta = new Vector2(70, 200);
            week.Date = Make<Text>("Date", go);
            week.GraphPanel = Make<Image>("GraphPanel", go);
            week.DaySections = Enumerable.Range(0, 7).Select(i =>
            {
                // Days are indexed by DayOfWeek, starting from Sunday = 0.
                var day = Make<GanttChartDay>(((DayOfWeek)i).ToString(), go);
                day.DayId = (DayOfWeek)i;
                day.DayImage = day.gameObject.AddComponent<Image>();
                day.DayRectTransform.sizeDelta = new Vector2(10, 200);
                day.DayRectTransform.anchoredPosition = new Vector2(10 * i + 5, 0);
                return day;
            }).ToArray();
        });
        gantt.DataRowContainer = Rect("Rows", gantt.gameObject);
        gantt.WeekColumnContainer = Rect("Weeks", gantt.gameObject);
        gantt.GraphBarContainer = Rect("Bars", gantt.gameObject);
        gantt.DragContainer = Rect("Drag", gantt.gameObject);
        // Twenty-two data slots, 20 units apart going down; the chart checks expect row i's bar at
        // y = -20 * i.
        for (int i = 0; i < 22; i++)
        {
            var slot = Make<GanttChartDataSlot>("Slot " + i, gantt.gameObject);
            slot.SlotRectTransform.anchoredPosition = new Vector2(0, -20 * i);
            gantt.DataSlots.Add(slot);
        }

        gantt.AddTaskList = new GameObject("AddTaskList");
        gantt.TaskList = gantt.AddTaskList.AddComponent<GanttTaskList>();
        var init = gantt.AddTaskList.AddComponent<Test>();
        // Each of the 22 tasks gets a button that selects it; selecting a task is how Add puts it
        // on the chart.
        for (int i = 0; i < 22; i++)
        {
            var task = Make<GanttTask>("Task", gantt.AddTaskList);
            task.GanttManager = gantt;
            task.DescriptionText = Make<Text>("Description", task.gameObject);
            task.EffortText = Make<Text>("Effort", task.gameObject);
            task.DependanciesText = Make<Text>("Dependancies", task.gameObject);
            task.gameObject.AddComponent<Button>().onClick.AddListener(task.SelectTask);
            gantt.TaskList.Tasks.Add(task);
            init.Tasks.Add(task);
        }

        var confirm = Make<Button>("Confirm");
        confirm.onClick.AddListener(gantt.ConfirmTaskPrioritisation);
        // Confirm starts hidden. The tests expect it to show once a task is charted and to hide
        // again when the chart is empty.
        confirm.gameObject.SetActive(false);
        gantt.ConfirmButton = confirm.gameObject;
        // Confirming the order runs Module 4's scoring, which fills the score popup and raises the
        // PDF event.
        gantt.OnOrderConfirmation.AddListener(Make<ISeeYouModule4.ScoreManager>("ScoreManager").DefineScore);

        var message = Make<MessagePopup>("MessagePopup");
        message.PopupPanel = new GameObject("Panel");
        message.PopupPanel.SetActive(false);
        message.MessageText = Make<Text>("Text", message.PopupPanel);

        var score = Make<ISeeYouModule1.ScorePopup>("ScorePopup");
        score.PopupPanel = new GameObject("Panel");
        score.PopupPanel.SetActive(false);
        score.HeaderText = Make<Text>("Header", score.PopupPanel);
        for (int i = 0; i < 5; i++) score.Stars.Add(new GameObject("Star"));
        for (int i = 0; i < 4; i++) score.ScoreTexts.Add(Make<Text>("Text", score.PopupPanel));
    }

    void Add(params ETaskIDs[] ids)
    {
        // First throws if no task has the id.
        foreach (var id in ids) _list.Tasks.First(t => t.TaskId == id).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// The events follow a real drag-and-drop, so the target slot has been entered before the drag
    /// ends on it.
    /// </summary>
    void Drag(int row, int toSlot)
    {
        var e = new PointerEventData(null);
        var dragged = _gantt.ActiveDataRows[row];
        dragged.OnBeginDrag(e);
        _gantt.DataSlots[toSlot].OnPointerEnter(e);
        dragged.OnEndDrag(e);
        _gantt.DataSlots[toSlot].OnPointerExit(e);
    }

    ISeeYouModule4.DataManager Data => GameObject.Find("Module4").GetComponent<ISeeYouModule4.DataManager>();

    void Confirm() { _gantt.ConfirmButton.GetComponent<Button>().onClick.Invoke(); }

    bool Warned(ETaskIDs id) { return _gantt.ActiveBars.Single(b => b.BarId == id).MissingDependancyWarning.activeSelf; }

    /// <summary>
    /// Checks that rows and bars follow the given order and that the chart forms one unbroken
    /// sequence from today.
    /// </summary>
    void AssertChartInOrder(params ETaskIDs[] order)
    {
        var rows = _gantt.ActiveDataRows;
        var bars = _gantt.ActiveBars;
        Assert.Equal(order.ToList(), rows.Select(r => r.RowId));
        Assert.Equal(order.ToList(), bars.Select(b => b.BarId));
        Assert.Equal(DateTime.Now.Date, rows[0].StartDate.Date);
        // The first bar starts at 10 units per weekday from Sunday, so a task starting on a
        // Wednesday sits at x = 30.
        Assert.Equal(10f * (int)rows[0].StartDate.DayOfWeek, bars[0].BarRectTransform.anchoredPosition.x);
        for (int i = 0; i < rows.Count; i++)
        {
            Assert.Same(rows[i], _gantt.DataSlots[i].DataRowInSlot);
            Assert.Same(_gantt.DataSlots[i].transform, rows[i].transform.parent);
            // Each row sits in slot i and is parented to it, ends duration days after it starts,
            // and shows its end date as dd/MM/yyyy. Its bar is 10 units wide per day and sits at y
            // = -20 * i.
            Assert.Equal(rows[i].StartDate.AddDays(rows[i].TaskDuration), rows[i].EndDate);
            Assert.Equal(rows[i].EndDate.ToString("dd/MM/yyyy"), rows[i].EndDateText.text);
            Assert.Equal(new Vector2(10f * rows[i].TaskDuration, -20f * i),
                new Vector2(bars[i].BarRectTransform.sizeDelta.x, bars[i].BarRectTransform.anchoredPosition.y));
            if (i == 0) continue;
            // Each row starts on the day the previous row ends, and each bar starts at the
            // previous bar's right edge.
            Assert.Equal(rows[i - 1].EndDate, rows[i].StartDate);
            Assert.Equal(bars[i - 1].BarRectTransform.anchoredPosition.x + bars[i - 1].BarRectTransform.sizeDelta.x,
                bars[i].BarRectTransform.anchoredPosition.x);
        }
        // The slot after the last row must be empty, and there must be exactly one bar per row.
        Assert.Null(_gantt.DataSlots[rows.Count].DataRowInSlot);
        Assert.Equal(rows.Count, _gantt.GraphBarContainer.GetComponentsInChildren<GanttChartGraphBar>().Length);
    }

    [Fact]
    public void AddingTasksChartsThemAndDraggingAheadClearsTheWarning()
    {
        Assert.Equal("Lay Foundations", _list.Tasks[5].DescriptionText.text);
        Assert.Equal("TaskF, TaskH", _list.Tasks[10].DependanciesText.text);
        // The second week column is dated seven days from today.
        Assert.Equal(DateTime.Now.AddDays(7).ToString("dd/MM/yyyy"), _gantt.ActiveWeeks[1].Date.text);

        Add(TaskA, TaskF, TaskB);
        AssertChartInOrder(TaskA, TaskF, TaskB);
        var f = _gantt.ActiveDataRows[1];
        // TaskF lasts 4 days and starts tomorrow, after TaskA.
        Assert.Equal(new[] { "Lay Foundations", "4 days", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy") },
            new[] { f.TaskName.text, f.DurationText.text, f.StartDateText.text });
        // A charted task is hidden in the list, and the confirm button appears.
        Assert.False(_list.Tasks[5].gameObject.activeSelf);
        Assert.True(_gantt.ConfirmButton.activeSelf);
        // Only TaskF is expected to carry the missing-dependency warning.
        Assert.Equal(new[] { false, true, false }, new[] { Warned(TaskA), Warned(TaskF), Warned(TaskB) });

        // Dropping row 0 on slot 5, past the last filled slot (2), is expected to leave the order
        // unchanged.
        Drag(0, 5);
        AssertChartInOrder(TaskA, TaskF, TaskB);
        // Dropping the first row on slot 2 moves TaskA to the end, and TaskF is still warned.
        Drag(0, 2);
        AssertChartInOrder(TaskF, TaskB, TaskA);
        Assert.True(Warned(TaskF));
        // With TaskB moved ahead of TaskF, TaskF's warning is expected to clear.
        Drag(1, 0);
        AssertChartInOrder(TaskB, TaskF, TaskA);
        Assert.False(Warned(TaskF));
    }

    [Fact]
    public void RemovingMovesRowsUpAndClearingEmptiesTheChart()
    {
        Add(TaskA, TaskB, TaskF, TaskK);
        // Each row has only its Remove button, so Single finds it. Removing TaskB moves the later
        // rows up, brings TaskB back to the list and warns TaskF again.
        _gantt.ActiveDataRows[1].GetComponentsInChildren<Button>().Single().onClick.Invoke();
        AssertChartInOrder(TaskA, TaskF, TaskK);
        Assert.True(Warned(TaskF));
        Assert.Equal(new[] { true, false }, new[] { _list.Tasks[1].gameObject.activeSelf, _list.Tasks[5].gameObject.activeSelf });
        Confirm();
        // After confirming A, F and K, the test expects 9 effort days against a 45-day limit.
        Assert.Equal(new[] { 9, 45 }, new[] { Data.EffortDays, Data.MaxDays });

        // Clearing empties every slot, shows every task in the list again and hides confirm.
        _gantt.ClearActiveTasks();
        Assert.Empty(_gantt.ActiveDataRows);
        Assert.All(_gantt.DataSlots, s => Assert.Null(s.DataRowInSlot));
        Assert.All(_list.Tasks, t => Assert.True(t.gameObject.activeSelf));
        Assert.False(_gantt.ConfirmButton.activeSelf);

        Add(TaskK);
        // Removing the only charted task by id also hides confirm. Tasks added afterwards chart
        // again from today.
        _gantt.RemoveTask(TaskK);
        Assert.False(_gantt.ConfirmButton.activeSelf);
        Add(TaskB, TaskA);
        AssertChartInOrder(TaskB, TaskA);
    }

    [Fact]
    public void Past45DaysTheMessagePopupShows()
    {
        var message = GameObject.Find("MessagePopup").GetComponent<MessagePopup>();
        // These fourteen tasks stay within 45 days. Adding TaskT brings the total to 46 and shows
        // the message.
        Add(TaskA, TaskD, TaskB, TaskE, TaskF, TaskG, TaskI, TaskK, TaskL, TaskH, TaskM, TaskN, TaskP, TaskR);
        Assert.False(message.PopupPanel.activeSelf);
        Add(TaskT);
        Assert.True(message.PopupPanel.activeSelf);
        Assert.Equal("Project time estimate exceeds 45 days - (46 days)", message.MessageText.text);
    }

    /// <summary>
    /// Reads the static field "ScoreResult" plus the letter or number, such as ScoreResultB.
    /// </summary>
    static string Result(Type strings, string result) { return (string)strings.GetField("ScoreResult" + result).GetValue(null); }

    /// <summary>
    /// Each row gives the expected stars, the facility, relief and extraneous result letters, and
    /// then the tasks in the order they are added.
    /// </summary>
    [Theory]
    [InlineData(5, "A", "A", "A", TaskA, TaskB, TaskF, TaskK)]
    [InlineData(4, "B", "A", "A", TaskA, TaskF)]
    [InlineData(3, "C", "A", "A", TaskA, TaskK)]
    [InlineData(4, "A", "A", "A", TaskA, TaskB, TaskC, TaskD, TaskE, TaskF, TaskG, TaskH, TaskI, TaskJ, TaskK, TaskL, TaskM, TaskN, TaskO, TaskP, TaskR, TaskV)]
    [InlineData(1, "C", "B", "B", TaskB, TaskC, TaskD, TaskE, TaskG, TaskH, TaskI, TaskJ, TaskL, TaskM, TaskN, TaskO, TaskP, TaskS)]
    public void ConfirmingScoresThePrioritisation(int stars, string facility, string relief, string extraneous, params ETaskIDs[] tasks)
    {
        var score = GameObject.Find("ScorePopup").GetComponent<ISeeYouModule1.ScorePopup>();
        Add(tasks);
        Confirm();

        // The order recorded on confirmation is expected to match the order the tasks were added
        // in.
        Assert.Equal(tasks.ToList(), Data.TaskPrioritisationOrder);
        Assert.True(score.PopupPanel.activeSelf);
        Assert.Equal(new[] { stars, stars }, new[] { score.Stars.Count(s => s.activeSelf), _pdfStars });
        Assert.Equal(new[] { Result(typeof(Strings.FacilityBuilt), facility), Result(typeof(Strings.ShortTermRelief), relief),
            Result(typeof(Strings.ExtraneousTask), extraneous) }, score.ScoreTexts.Take(3).Select(t => t.text));
        // The fourth text is the overall prioritisation text for the star count.
        Assert.Equal(Result(typeof(Strings.OverallPrioritisation), stars.ToString()), score.ScoreTexts[3].text);
    }
}
