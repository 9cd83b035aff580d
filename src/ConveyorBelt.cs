/*
 * Runs a UI conveyor belt made of an ordered list of station slots. Items are spawned at station
 * 0, kept in ActiveConveyorItems, and moved one station at a time by coroutines that lerp their
 * anchored positions. A belt move first checks that every item can advance, then starts one
 * MoveItem coroutine per item, with the shared IsMoving flag set during transitions. An item that
 * arrives at a station with a machine is handed to that machine and despawned from the belt.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine.Events;

public class ConveyorBelt : MonoBehaviour
{
    public UnityEvent OnIncorrectAction;

    /// <summary>
    /// Filled in Awake with one prefab per item type; AddItemToBelt throws KeyNotFoundException for
    /// a type that has no entry here.
    /// </summary>
    public Dictionary<EItemTypes, GameObject> ItemTypeDictionary;

    public List<ConveyorSlot> ConveyorStations;
    public List<ConveyorItem> ActiveConveyorItems;

    public GameObject ItemContainer;

    /// <summary>
    /// Index of the last station (Count minus one), so an item whose ConveyorPosition equals this
    /// has reached the end; with five stations it is 4.
    /// </summary>
    public int ConveyorStationCount
    {
        get { return ConveyorStations.Count - 1; }
    }

    [SerializeField]
    public ConveyorOptions Options;

    protected int _itemCount;
    /// <summary>
    /// _activeItems is decremented in RemoveActiveItem, while _itemCount only ever grows.
    /// </summary>
    protected int _activeItems;

    protected MaterialAttributes _matAttributes
    {
        get { return GetComponent<MaterialAttributes>(); }
    }

    /// <summary>
    /// Set true while a MoveItem coroutine runs and false when one finishes; MoveConveyor refuses
    /// to start while it is true.
    /// </summary>
    public bool IsMoving;

    public ConveyorItem ItemToRemove;

    private ConveyorItem _itemToRemove;

    public virtual void Awake()
    {
        _activeItems = 0;
        _itemCount = 0;
        ActiveConveyorItems = new List<ConveyorItem>();

        // Prefabs are loaded once here by resource name, so each later spawn reuses them without
        // another lookup.
        ItemTypeDictionary = new Dictionary<EItemTypes, GameObject>
        {
            {EItemTypes.RawMaterialCardboard, Resources.Load<GameObject>(Strings.PrefabName.RawMaterialCardboardName)},
            {EItemTypes.RawMaterialBrokenMetal, Resources.Load<GameObject>(Strings.PrefabName.RawMaterialBrokenMetal)},
            {EItemTypes.RawMaterialMetal, Resources.Load<GameObject>(Strings.PrefabName.RawMaterialMetalName)},
            {EItemTypes.RefinedMaterial, Resources.Load<GameObject>(Strings.PrefabName.RefinedMaterialName)},
            {EItemTypes.FittedMaterial, Resources.Load<GameObject>(Strings.PrefabName.FittedMaterialName)},
            {EItemTypes.BoxedMaterial, Resources.Load<GameObject>(Strings.PrefabName.BoxedMaterialName)}
        };
    }

    public virtual ConveyorItem AddItemToBelt(EItemTypes itemType)
    {
        GameObject itemToAdd = TrashMan.spawn(ItemTypeDictionary[itemType], Vector3.zero,
            Quaternion.identity);
        ConveyorItem theItem = itemToAdd.GetComponent<ConveyorItem>();

        theItem.Belt = this;
        theItem.ConveyorPosition = 0;
        // Parenting to station 0 and zeroing the anchored position snaps the item onto that slot;
        // the scale reset clears any scale inherited from the spawn.
        theItem.transform.SetParent(ConveyorStations[theItem.ConveyorPosition].transform);
        theItem.ConveyorRect.anchoredPosition = Vector2.zero;
        theItem.transform.localScale = Vector3.one;

        // worldPositionStays true keeps the item where it was just placed while moving it under
        // the shared container, so every item lerps in the same coordinate space.
        theItem.transform.SetParent(ItemContainer.transform, true);

        _itemCount++;
        _activeItems++;
        ActiveConveyorItems.Add(theItem);
        return theItem;
    }

    public void MoveConveyorForItem(ConveyorItem item)
    {
        StartCoroutine(MoveItem(item));
    }

    public virtual void MoveConveyor()
    {
        if(IsMoving == true)
        {
            return;

        }

        // Every item is checked before any item moves, so the belt advances either completely or
        // not at all.
        foreach (ConveyorItem item in ActiveConveyorItems)
        {
            bool shouldMove = ConveyorCanMove(item);

            if(shouldMove == false)
            {
                Debug.LogError(string.Format("Item ({0} in slot {1}) is being blocked", item.name, item.ConveyorPosition));
                return;
            }
        }

       foreach(ConveyorItem item in ActiveConveyorItems)
       {
           StartCoroutine(MoveItem(item));
        }
    }

    public virtual bool ConveyorCanMove(ConveyorItem itemToCheck)
    {
        // An item may advance when the next station has no machine, or when that machine reports a
        // free slot.
        ConveyorSlot nextSlot = ConveyorStations[itemToCheck.ConveyorPosition + 1];
        return nextSlot.Machine == null || (nextSlot.Machine != null && nextSlot.Machine.HasEmptySlot == true);
    }

    /// <summary>
    /// Example: a TransitionTime of 0.5 gives a rate of 2, so i reaches 1 after about half a second
    /// of frames.
    /// </summary>
    public virtual IEnumerator MoveItem(ConveyorItem item)
    {
        float i = 0f;

        float rate = 1f / Options.TransitionTime;

        Vector2 from = item.ConveyorRect.anchoredPosition;
        Vector2 to = ConveyorStations[item.ConveyorPosition + 1].SlotRectTransform.anchoredPosition;

        Debug.LogError(string.Format("Distance is {0}", Mathf.Abs(from.y - to.y)));

        IsMoving = true;

        Debug.LogError(string.Format("Rate is {0}", rate));

        // i can overshoot 1 on the last frame, but Vector2.Lerp clamps its t, so the item ends
        // exactly on the target.
        while(i < 1f)
        {
            i += Time.deltaTime * rate;

            item.ConveyorRect.anchoredPosition = Vector2.Lerp(from, to, i);
            yield return null;
        }
        // ConveyorPosition changes only after the animation, so during the motion it still names
        // the station the item left.
        item.IncrementConveyorPosition();
        IsMoving = false;

        ConveyorSlot newSlot = ConveyorStations[item.ConveyorPosition];

        if (newSlot.Machine != null)
        {
            newSlot.Machine.FillSlot(item);
            RemoveActiveItem(item, true);
        }

        if(item.ConveyorPosition == ConveyorStationCount)
        {
            CheckForRemoval();
        }
    }

    /// <summary>
    /// Reparents the item as the first child of lowerParent, which draws it behind its siblings,
    /// lerps it to the parent's origin and then runs callback; it does not touch IsMoving or
    /// ConveyorPosition.
    /// </summary>
    public IEnumerator MoveItem(ConveyorItem item, RectTransform lowerParent, System.Action callback)
    {
        float i = 0f;

        float rate = 1f / Options.TransitionTime;

        item.transform.SetParent(lowerParent.transform);
        item.transform.SetAsFirstSibling();

        Vector2 from = item.ConveyorRect.anchoredPosition;

        while (i < 1f)
        {
            i += Time.deltaTime * rate;

            item.ConveyorRect.anchoredPosition = Vector2.Lerp(from, Vector2.zero, i);
            yield return null;
        }

        callback();
    }

    public virtual ConveyorItem CheckForRemoval()
    {
        // Returns the first active item at the last station, or null when that station is empty.
        ConveyorItem itemToRemove = ActiveConveyorItems.FirstOrDefault(x => x.ConveyorPosition == ConveyorStationCount);

        return itemToRemove;
    }

    /// <summary>
    /// Passing destroyItem false keeps the object alive so another belt can take it over.
    /// </summary>
    public void RemoveActiveItem(ConveyorItem item, bool destroyItem)
    {
        ActiveConveyorItems.Remove(item);
        _activeItems--;

        if(destroyItem == true)
        {
             TrashMan.despawn(item.gameObject);
        }
    }

    /// <summary>
    /// Unlike AddItemToBelt, this leaves the counters and the item's position unchanged.
    /// </summary>
    public void AddActiveItem(ConveyorItem item)
    {
        ActiveConveyorItems.Add(item);
    }
}

/// <summary>
/// TransitionTime is the number of seconds for one station-to-station move; MoveItem divides 1 by
/// it to get the lerp rate.
/// </summary>
[System.Serializable]
public class ConveyorOptions
{
    public float TransitionTime;
}
