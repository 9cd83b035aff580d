/*
 * ConfirmTaskPrioritisation passes effort days, the day limit and the task list to subscribers.
 * The list goes by reference, so the module 4 DataManager holds the sender's own list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Events
{
	public class TaskPrioritisation
	{
		public delegate void TaskPriorityHandler(int effortDays, int maxDays, List<ETaskIDs> taskList);
		public static event TaskPriorityHandler OnTaskPriorityConfirmed;

		public static void ConfirmTaskPrioritisation(int effortDays, int maxDays, List<ETaskIDs> taskList)
		{
			if (OnTaskPriorityConfirmed != null)
			{
				OnTaskPriorityConfirmed(effortDays, maxDays, taskList);
			}
		}
	}
}
