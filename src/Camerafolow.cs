using UnityEngine;

/// <summary>
/// The camera; Onbarie is set while the player rides a left-right platform.
/// </summary>
public class Camerafolow : MonoBehaviour
{
    public static Camerafolow instance;
    public bool Onbarie;

    void Awake()
    {
        instance = this;
    }
}
