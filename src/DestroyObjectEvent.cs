/*
 * Destroys ObjectToDestroy on request, skipping a target that is unassigned or already destroyed.
 */
using FullInspector;
using UnityEngine;

public class DestroyObjectEvent : MonoBehaviour 
{
	public GameObject ObjectToDestroy;

	public void KillItWithFire()
	{
		if (ObjectToDestroy != null)
		{
			Destroy(ObjectToDestroy);	
		}
	}
}
