/*
 * When a Player-tagged collider enters the trigger, it fires the Animator's "bum" trigger;
 * Destroithis destroys the whole object.
 */
using UnityEngine;

public class Bomwater : MonoBehaviour
{
    void Start()
    {
      
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            
            GetComponent<Animator>().SetTrigger("bum");
        }
    }
    public void Destroithis()
    {
        Destroy(gameObject);
    }

}
