/*
 * Holds the player's module 4 task prioritisation. It overwrites its fields with each confirmed
 * priority and empties them when user data is cleared. It only listens while enabled.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ISeeYouModule4
{
	public class DataManager : MonoBehaviour 
	{
		public List<ETaskIDs> TaskPrioritisationOrder;

		public int EffortDays;
		public int MaxDays;


		public void OnEnable()
		{
			Events.TaskPrioritisation.OnTaskPriorityConfirmed += LogTaskPrioritisation;
			Events.Data.OnUserDataClear += ClearUserData;
		}

		public void OnDisable()
		{
			Events.TaskPrioritisation.OnTaskPriorityConfirmed -= LogTaskPrioritisation;
			Events.Data.OnUserDataClear -= ClearUserData;
		}

		public void Awake()
		{
			InitLists();
		}

		private void InitLists()
		{
			TaskPrioritisationOrder = new List<ETaskIDs>();
		}

		public void LogTaskPrioritisation(int effortDays, int maxDays, List<ETaskIDs> 
			taskList)
		{
			EffortDays = effortDays;
			MaxDays = maxDays;
			// This keeps the sender's list itself, not a copy, so ClearUserData's Clear also
			// empties the list the sender holds.
			TaskPrioritisationOrder = taskList;
		}

		public void ClearUserData()
		{
			TaskPrioritisationOrder.Clear();
			EffortDays = 0;
		}
	}
}
