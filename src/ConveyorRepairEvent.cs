/*
 * Reports the chosen conveyor repair option to Events.Factory when called.
 */
using FullInspector;
using UnityEngine;

public class ConveyorRepairEvent : MonoBehaviour 
{
	public EConveyorRepairOptions RepairOption;

	public void LogRepairOption()
	{
		Events.Factory.ConveyorRepairAction(RepairOption);
	}
}
