using UnityEngine;

/// <summary>
/// Keeps the office location the player is at
/// </summary>
public class OfficeMap : MonoBehaviour
{
    public OfficeLocation _currentLocation;

    public void MoveToLocation(OfficeLocation location)
    {
        _currentLocation = location;
    }
}
