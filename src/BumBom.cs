using UnityEngine;

public class BumBom : MonoBehaviour
{
    GameObject b1;
    GameObject b2;
    GameObject b3;
    GameObject b4;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Takes no arguments, so an animation event can call it to remove the object.
    /// </summary>
    public void Destroids()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
