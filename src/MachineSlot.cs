using UnityEngine;

/// <summary>
/// A slot of a machine, keeping what it was filled with after the item itself is despawned
/// </summary>
public class MachineSlot : MonoBehaviour
{
    public ConveyorItem ContainedItem;
    public EItemTypes ContainedItemType;
    public int SlotWeight;
    public bool SlotIsFull;

    public void FillSlot(ConveyorItem item)
    {
        // The item goes back to its pool, where it may be spawned again: keep a copy of it
        ContainedItem = Instantiate(item, transform);
        ContainedItem.gameObject.SetActive(false);
        ContainedItemType = item.ItemType;
        SlotWeight = item.ItemWeight;
        SlotIsFull = true;
    }

    public void EmptySlot()
    {
        Destroy(ContainedItem.gameObject);
        ContainedItem = null;
        ContainedItemType = default(EItemTypes);
        SlotWeight = 0;
        SlotIsFull = false;
    }
}
