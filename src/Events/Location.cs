/*
 * Two relays share one handler type. ViewedLocation raises OnLocationViewed and LocationChosen
 * raises OnLocationChosen, so a viewed location never counts as chosen. LocationEvent and
 * LocationChosenEvent are the respective senders.
 */
using UnityEngine;

namespace Events
{
    public class Location
    {
        public delegate void LocationHandler(ELocationIds locationId);
        public static event LocationHandler OnLocationViewed;

		public static event LocationHandler OnLocationChosen;

        public static void ViewedLocation(ELocationIds locationId)
        {
            if (OnLocationViewed != null)
            {
                OnLocationViewed(locationId);
            }
        }

		public static void LocationChosen(ELocationIds locationId)
		{
			if (OnLocationChosen != null)
			{
				OnLocationChosen(locationId);
			}
		}
    }
}
