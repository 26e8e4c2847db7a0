using UnityEngine;

public class Getitem : MonoBehaviour
{
    Transform taget;
    public static Getitem instance;
    // Use this for initialization
    void Start()
    {
        taget = PlayerMoving.instance.gameObject.transform;
        // Instance is assigned in Start rather than Awake, so it is null until this object's first
        // Start has run.
        instance = this;
    }
    /// <summary>
    /// Showing and hiding toggle only the Animator and SpriteRenderer. The object stays active, so
    /// Update keeps it on the player's position.
    /// </summary>
    public void OnEnableefct()
    {
        GetComponent<Animator>().enabled = true;
        GetComponent<SpriteRenderer>().enabled = true;
    }
    public void offatip()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        transform.position = taget.position;
    }
}
