/*
 * ClearUserData asks each OnUserDataClear subscriber, such as both DataManagers, to reset its
 * stored player data.
 */
using UnityEngine;

namespace Events
{
	public class Data
	{
		public delegate void DataHandler();
		public static event DataHandler OnUserDataClear;

		public static void ClearUserData()
		{
			if (OnUserDataClear != null)
			{
				OnUserDataClear();
			}
		}
	}
}
