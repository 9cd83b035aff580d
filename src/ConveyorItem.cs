/*
 * Holds one conveyor item's state: its belt, station index, type, weight, length and broken flag,
 * plus lookups for its RectTransform and Rigidbody2D. The belt advances the station index through
 * IncrementConveyorPosition, which shows a "Broken" notification when a broken-metal item reaches
 * station 1.
 */
using UnityEngine;

public class ConveyorItem : MonoBehaviour
{

    public ConveyorBelt Belt;

    public int ItemId;
    public int ConveyorPosition;

    public int ItemWeight;
    public int ItemLength;

    public bool ItemIsBroken;

    public EItemTypes ItemType;

    public RectTransform ConveyorRect
    {
        get { return GetComponent<RectTransform>(); }
    }

    public GameObject WasteNotificationPrefab;

    public Rigidbody2D Body
    {
        get { return GetComponent<Rigidbody2D>(); }
    }

    /// <summary>
    /// Weight and length both take the seed, so a seed of 7 gives a weight of 7 and a length of 7.
    /// </summary>
    public void InitMaterial(int seed)
    {
        ItemWeight = seed;
        ItemLength = seed;
    }

    public void IncrementConveyorPosition()
    {
        ConveyorPosition++;

        if(ConveyorPosition == 1 && ItemType == EItemTypes.RawMaterialBrokenMetal)
        {
            InitNewNotification("Broken");
        }
    }

    void InitNewNotification(string notificationText)
    {
        GameObject newNotification = TrashMan.spawn(WasteNotificationPrefab, Vector3.zero, Quaternion.identity);

        RisingNotification theNotification = newNotification.GetComponent<RisingNotification>();
        // SetParent with false keeps the notification's local values, so it appears at the item's
        // origin.
        newNotification.transform.SetParent(this.transform, false);
        newNotification.transform.localScale = Vector3.one;

        theNotification.InitNotification(notificationText);
    }
}
