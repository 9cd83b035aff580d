/*
 * A task row of the Gantt chart that sits in a slot and can be dragged between slots. InitRow
 * fills its texts and dates, and AssignToSlot links the row and the slot both ways, then moves the
 * row onto the slot's origin. A drag marks the row as the manager's selected row, lifts it into
 * the manager's drag container and makes it follow the pointer; on release the manager decides
 * where it ends. Disabling the row clears its slot's back-reference only if that slot still points
 * at this row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A task on the Gantt chart: its name, duration and dates, dragged between the data slots
/// </summary>
public class GanttChartDataRow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public ETaskIDs RowId;
    public int TaskDuration;
    public DateTime StartDate;
    public DateTime EndDate;

    public GanttChartDataSlot ContainingSlot;
    public GanttChartManager GanntManager;

    public Text TaskName;
    public Text DurationText;
    public Text StartDateText;
    public Text EndDateText;

    public RectTransform RowRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    public void OnDisable()
    {
        // A despawned row leaves its slot free
        if (ContainingSlot != null && ContainingSlot.DataRowInSlot == this)
            ContainingSlot.DataRowInSlot = null;
    }

    public void InitRow(ETaskIDs id, string description, List<ETaskIDs> dependancies, int effort, DateTime start, DateTime end)
    {
        RowId = id;
        TaskDuration = effort;
        TaskName.text = description;
        DurationText.text = string.Format("{0} days", effort);

        InitDates(start, end);
    }

    public void InitDates(DateTime start, DateTime end)
    {
        StartDate = start;
        EndDate = end;
        StartDateText.text = start.ToString(Strings.DateFormatting.EnUK);
        EndDateText.text = end.ToString(Strings.DateFormatting.EnUK);
    }

    public void AssignToSlot(GanttChartDataSlot slot)
    {
        ContainingSlot = slot;
        slot.DataRowInSlot = this;

        SetToBase();
    }

    public void SetToBase()
    {
        // With false the row keeps its local layout relative to the new parent, so the zeroed
        // anchoredPosition on the next line puts it on the slot's anchor.
        transform.SetParent(ContainingSlot.SlotRectTransform, false);
        RowRectTransform.anchoredPosition = Vector2.zero;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        GanntManager.SelectedRow = this;
        // With true the row keeps its place on screen while it leaves the slot.
        transform.SetParent(GanntManager.DragContainer, true);
    }

    public void OnDrag(PointerEventData eventData)
    {
        RowRectTransform.anchoredPosition = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GanntManager.RequestEndpoint();
    }

    public void RemoveTask()
    {
        GanntManager.RemoveTask(RowId);
    }
}
