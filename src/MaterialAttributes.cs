using UnityEngine;

/// <summary>
/// The look of a conveyor belt's material
/// </summary>
public class MaterialAttributes : MonoBehaviour
{
}
