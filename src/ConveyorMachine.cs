/*
 * Models a machine on a conveyor station that collects items into its slots in index order and
 * keeps MachineWeight as the sum of the full slots. Operating the machine places one new
 * ItemProduced item on LowerBelt at MachineSlot. That item weighs the total minus MachineWaste and
 * is marked broken if any input was broken. Every slot is then emptied.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ConveyorMachine : MonoBehaviour
{

    public List<MachineSlot> MachineSlots;

    public LowerConveyorBelt LowerBelt;

    public EItemTypes ItemProduced;

    /// <summary>
    /// Station index on LowerBelt where the output is placed and where OperateMachine looks for an
    /// item that blocks it.
    /// </summary>
    public int MachineSlot;

    public int FilledSlots;
    public int MachineWeight;
    public int MachineWaste;

    public bool OverrideSlotCheck;

    public int MaxSlots
    {
        get { return MachineSlots.Count; }
    }

    public virtual bool HasEmptySlot
    {
        get { return FilledSlots < MaxSlots; }
    }

    /// <summary>
    /// FilledSlots doubles as the index of the next free slot, so callers must check HasEmptySlot
    /// first.
    /// </summary>
    public virtual void FillSlot(ConveyorItem item)
    {
        MachineSlots[FilledSlots].FillSlot(item);
        FilledSlots++;
        CalculateMachineWeight();
    }

    public virtual void EmptySlots()
    {

        int emptiedSlots = 0;
        foreach (MachineSlot slot in MachineSlots.Where(slot => slot.SlotIsFull == true))
        {
            slot.EmptySlot();
            emptiedSlots++;
        }

        Debug.LogError(string.Format("Used up {0} slots", emptiedSlots));
        FilledSlots = 0;
        CalculateMachineWeight();
    }

    public virtual void OperateMachine()
    {
        Debug.LogError("Attemping to operate machine");
        // Returns early when the machine is empty or an item already sits at its output station;
        // the found component converts to false when it is null.
        if (FilledSlots == 0 || LowerBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == this.MachineSlot))
        {
            return;
        }

        bool machineContainedBrokenMaterial = ContainsBrokenMaterial();

        SetupRefinedItem(machineContainedBrokenMaterial);

        EmptySlots();
    }

    public virtual void DiscardMachineContents()
    {
        EmptySlots();
    }

    public virtual void SetupRefinedItem(bool itemIsBroken)
    {
        Debug.LogError(string.Format("Weight is {0}", MachineWeight));
       LowerBelt.ReaddItemToBelt(this.MachineSlot, ItemProduced, MachineWeight - MachineWaste, itemIsBroken);
    }

    public virtual bool ContainsBrokenMaterial()
    {
        bool containsBroken = false;

        foreach(MachineSlot slot in MachineSlots)
        {
            if(slot.ContainedItemType == EItemTypes.RawMaterialBrokenMetal ||
                slot.ContainedItem != null && slot.ContainedItem.ItemIsBroken == true)
            {
                containsBroken = true;
            }
        }

        return containsBroken;
    }
 
    public virtual void CalculateMachineWeight()
    {
        MachineWeight = MachineSlots.Where(slot => slot.SlotIsFull == true).Sum(slot => slot.SlotWeight);
    }
}
