using UnityEngine;

/// <summary>
/// The cardboard belt: what reaches its end goes on to the packer of the lower belt
/// </summary>
public class UpperConveyorBelt : ConveyorBelt
{
    public ConveyorManager ConveyorManager;

    public override bool ConveyorCanMove(ConveyorItem itemToCheck)
    {
        // The packer takes the cardboard of the belt's last move, and may be full
        if (itemToCheck.ConveyorPosition + 1 == ConveyorStationCount && ConveyorManager.LowerBelt.ConveyorStations[6].Machine.HasEmptySlot == false)
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.TooMuchCardboard);
            return false;
        }

        return base.ConveyorCanMove(itemToCheck);
    }

    public override ConveyorItem CheckForRemoval()
    {
        ConveyorItem itemToRemove = base.CheckForRemoval();

        if (itemToRemove != null)
        {
            ConveyorManager.TransitionToLowerConveyor(itemToRemove);
        }

        return itemToRemove;
    }
}
