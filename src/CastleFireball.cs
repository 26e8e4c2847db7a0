using UnityEngine;

/// <summary>
/// Marks a castle fireball, which KillALL removes.
/// </summary>
public class CastleFireball : MonoBehaviour
{
}
