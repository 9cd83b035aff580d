/*
 * Reports LocationId as the chosen location through Events.Location.
 */
using FullInspector;
using UnityEngine;

public class LocationChosenEvent : MonoBehaviour
{
	public ELocationIds LocationId;

	public void ChooseLocation()
	{
		Events.Location.LocationChosen(LocationId);
	}
}
