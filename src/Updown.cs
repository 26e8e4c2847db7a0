/*
 * Moves the platform back and forth between the parent's "up" and "down" children at a fixed 2
 * units per second, after a random delay of 0 to 2 s. A player landing on top is parented so it
 * rides along, a lower hit pushes the player down, and leaving contact unparents the player.
 */
using UnityEngine;

public class Updown : MonoBehaviour {
    Vector3 up;
    Vector3 down;
    Vector3 taget;
    bool check;
    void Start()
    {
        check = false;
        up = transform.parent.gameObject.transform.FindChild("up").transform.position;
        down = transform.parent.gameObject.transform.FindChild("down").transform.position;
        taget = down;
        // With int arguments, Random.Range excludes 3, so the delay is 0, 1 or 2 s.
        Invoke("Movning", Random.Range(0, 3));
    }
    void Movning()
    {
        check = true;
    }
    void FixedUpdate () 
    {
        if(check)
        {
            // Targets the full Vector3 marker position, so any x or z offset between the markers
            // is followed as well as y.
            transform.position = Vector3.MoveTowards(transform.position, taget, 2 * Time.deltaTime);
            // MoveTowards lands exactly on the marker, so this comparison succeeds and reverses
            // the direction.
            if(transform.position == up)
            {
                taget = down;
            }
            if(transform.position == down)
            {
                taget = up;
            }
        }
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The player must be more than 0.5 units above the pivot to ride; otherwise the
            // player's downward speed is set to 2.
            if (collision.gameObject.transform.position.y > transform.position.y + 0.5f)
            {
                collision.gameObject.transform.parent = gameObject.transform;
            }
            else
            {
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
