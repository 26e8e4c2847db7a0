/*
 * Moves the platform on two independent ping-pong axes. The vertical axis runs between the
 * parent's "up" and "down" children, the horizontal between "left" and "right", so together they
 * trace diagonal paths. Motion begins after a random delay of 0 to 3 s. A player landing on top is
 * parented and allowed to jump again, a lower hit pushes the player down, and leaving contact
 * unparents the player.
 */
using UnityEngine;

public class UpDownLefRight : MonoBehaviour
{
    Vector3 up;
    Vector3 down;
    Vector3 left;
    Vector3 right;
    Vector3 vertical;
    Vector3 Horizontal;
    public float speed;
    bool ismove;
    // Use this for initialization
    void Start()
    {
        // Marker positions are copied once here, so moving the markers later has no effect.
        up = transform.parent.gameObject.transform.FindChild("up").transform.position;
        down = transform.parent.gameObject.transform.FindChild("down").transform.position;
        left = transform.parent.gameObject.transform.FindChild("left").transform.position;
        right = transform.parent.gameObject.transform.FindChild("right").transform.position;
        // Heads toward the "down" and "left" markers first.
        vertical = down;
        Horizontal = left;
        ismove = false;
        // Int arguments exclude 4, so the delay is 0, 1, 2 or 3 s.
        Invoke("Move", Random.Range(0, 4));
    }
    void Move()
    {
        ismove = true;
    }
    void FixedUpdate()
    {
        if (ismove)
        {
            // Only the y coordinate is chased here, and MoveTowards lands exactly on it, so the
            // checks below can flip direction.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, vertical.y), speed * Time.deltaTime);
            if (transform.position.y == up.y)
            {
                vertical = down;
            }
            if (transform.position.y == down.y)
            {
                vertical = up;
            }
            // The second MoveTowards starts from the already-updated position, and each axis is
            // capped separately. At speed 1 and a 0.02 s step, each axis moves 0.02, so the
            // diagonal moves about 0.028.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(Horizontal.x, transform.position.y), speed * Time.deltaTime);
            if (transform.position.x == left.x)
            {
                Horizontal = right;
            }
            if (transform.position.x == right.x)
            {
                Horizontal = left;
            }
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // A pivot more than 0.5 units above the platform's counts as landing on top.
            if (collision.gameObject.transform.position.y > transform.position.y + 0.5f)
            {
                collision.gameObject.transform.parent = gameObject.transform;
                collision.gameObject.GetComponent<PlayerMoving>()._alowjump = true;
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
