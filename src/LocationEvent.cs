/*
 * Reports LocationId as viewed, not chosen, through Events.Location when called.
 */
using FullInspector;
using UnityEngine;

public class LocationEvent : MonoBehaviour 
{
	public ELocationIds LocationId;

	public void MarkAsVisited()
	{
		Events.Location.ViewedLocation(LocationId);
	}
}
