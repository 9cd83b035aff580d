using UnityEngine;

/// <summary>
/// A place in the office, holding the trigger that starts its conversation
/// </summary>
public class OfficeLocation : MonoBehaviour
{
    public EOfficeLocations LocationId;

    public GameObject ConversationTrigger;
}
