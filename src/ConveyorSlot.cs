/*
 * One belt station with an optional machine, and the RectTransform that items move toward.
 */
using UnityEngine;

public class ConveyorSlot : MonoBehaviour {

    public ConveyorMachine Machine;

    public RectTransform SlotRectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }
}
