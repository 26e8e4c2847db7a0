/*
 * Snaps the object onto tagetfolow every physics step. A player landing on top is parented so it
 * rides along, a player hitting it lower down is pushed downward, and leaving contact unparents
 * the player.
 */
using UnityEngine;

public class Childrotay : MonoBehaviour
{
    public Transform tagetfolow;
    void Update()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.position = tagetfolow.position;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Only a player whose pivot is more than 0.5 units above this pivot counts as standing
            // on it. With this object at y 2, a player at 2.6 is parented and one at 2.4 is pushed
            // down.
            if (collision.gameObject.transform.position.y > transform.position.y + 0.5f)
            {
                collision.gameObject.transform.parent = gameObject.transform;
            }
            else
            {
                // Keeps the player's horizontal speed and forces a downward speed of 2.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(collision.gameObject.GetComponent<Rigidbody2D>().velocity.x, -2);
            }
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.transform.parent = null;
        }
    }
}
