using UnityEngine;

/// <summary>
/// Marks a released mushroom; ItemManager enables it once the mushroom is handed to the map.
/// </summary>
public class mushroomItem : MonoBehaviour
{
}
