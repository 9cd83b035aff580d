/*
 * Three independent static relays serve the factory module: general factory actions, the conveyor
 * repair choice and disabling the console. Each raiser checks only its own event for subscribers
 * and forwards its argument unchanged. Raising one therefore never reaches the handlers of
 * another, and a raise with no subscribers is silently dropped.
 */
using Events;
using UnityEngine;

namespace Events
{
    public class Factory
    {
        public delegate void FactoryActionHandler(EFactoryActions actionType);
        public static event FactoryActionHandler OnFactoryAction;

		public delegate void ConveyorRepairHandler(EConveyorRepairOptions choice);
		public static event ConveyorRepairHandler OnConveyorRepairChoice;

		public delegate void ConsoleDisableHandler(bool value);
		public static event ConsoleDisableHandler OnConsoleDisabled;

        public static void FactoryAction(EFactoryActions actionType)
        {
            if (OnFactoryAction != null)
            {
                OnFactoryAction(actionType);
            }
        }

		public static void ConveyorRepairAction(EConveyorRepairOptions choice)
		{
			if (OnConveyorRepairChoice != null)
			{
				OnConveyorRepairChoice(choice);
			}
		}

		public static void DisableConsole(bool value)
		{
			if (OnConsoleDisabled != null)
			{
				OnConsoleDisabled(value);
			}
		}
    }
}
