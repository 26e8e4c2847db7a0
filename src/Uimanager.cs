using UnityEngine;

/// <summary>
/// Keeps the counts that the HUD shows: the coins and the score.
/// </summary>
public class Uimanager : MonoBehaviour
{
    public static Uimanager instance;
    public int coin;
    public int score;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Adds value to the coins when type is 0, to the score when it is 1.
    /// </summary>
    public void UpDateData(int type, int value)
    {
        if (type == 0)
        {
            coin += value;
        }
        else if (type == 1)
        {
            score += value;
        }
    }
}
