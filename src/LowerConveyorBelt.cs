/*
 * The lower belt places items that a machine gives back at a station's position and scores items
 * that leave the belt's end. A broken item raises a broken-package factory action; a whole one
 * adds its weight to a running total that is logged to module 3's data.
 */
using UnityEngine;

/// <summary>
/// The metal belt: machines put their products back on it, and boxed products leave at its end
/// </summary>
public class LowerConveyorBelt : ConveyorBelt
{
    public int CompletedProductWeight;

    private ISeeYouModule3.DataManager _data;

    public void Start()
    {
        _data = GameObject.Find("ApplicationMaster").GetComponentInChildren<ISeeYouModule3.DataManager>();
    }

    public void ReaddItemToBelt(int slot, EItemTypes itemType, int weight, bool isBroken)
    {
        ConveyorItem item = AddItemToBelt(itemType);

        item.ConveyorPosition = slot;
        item.ItemWeight = weight;
        item.ItemIsBroken = isBroken;
        item.ConveyorRect.anchoredPosition = ConveyorStations[slot].SlotRectTransform.anchoredPosition;
    }

    public override ConveyorItem CheckForRemoval()
    {
        ConveyorItem itemToRemove = base.CheckForRemoval();

        if (itemToRemove == null)
        {
            return null;
        }

        if (itemToRemove.ItemIsBroken)
        {
            Events.Factory.FactoryAction(EFactoryActions.BrokenPackage);
        }
        else
        {
            CompletedProductWeight += itemToRemove.ItemWeight;
            // The running total is logged, not this item's weight: items of 3 and 5 log 3, then 8.
            _data.LogCompletedProductWeight(CompletedProductWeight);
        }

        RemoveActiveItem(itemToRemove, true);
        return itemToRemove;
    }
}
