using UnityEngine;

/// <summary>
/// The cardboard belt: what reaches its end goes on to the packer of the lower belt
/// </summary>
public class UpperConveyorBelt : ConveyorBelt
{
    public ConveyorManager ConveyorManager;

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
