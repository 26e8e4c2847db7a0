using UnityEngine;

/// <summary>
/// The player as the other scripts reach it: platforms let it jump through _alowjump, and
/// ItemManager tells it when invincibility ends.
/// </summary>
public class PlayerMoving : MonoBehaviour
{
    public static PlayerMoving instance;
    public bool _alowjump;
    public GameObject amin3D;
    public bool neverdie;

    void Awake()
    {
        instance = this;
    }
    public void NeverDie(bool isneverdie)
    {
        neverdie = isneverdie;
    }
}
