using UnityEngine;

/// <summary>
/// Plays the background music on this object's AudioSource: the level's own clip, or one of clips
/// by name.
/// </summary>
public class Soundmanager : MonoBehaviour
{
    public static Soundmanager instance;
    public AudioClip backgroud;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }
    public void SetSoundBạkgroud(string name)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == name)
            {
                GetComponent<AudioSource>().clip = clips[i];
                GetComponent<AudioSource>().Play();
            }
        }
    }
    public void Loadingleveagain()
    {
        GetComponent<AudioSource>().clip = backgroud;
        GetComponent<AudioSource>().Play();
    }
}
