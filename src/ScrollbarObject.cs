/*
 * A moving platform whose behaviour Start picks from its tag. "freefall" platforms stay put until
 * a player touches them, then gain a Rigidbody2D and fall. "ptatformleftright" platforms shuttle
 * between the parent's "maxleft" and "maxright" children. "ptatformledown" platforms sink steadily
 * and wrap back to the top. Collision callbacks parent the player so it rides along and keep
 * PlayerMoving._alowjump true while in contact, and the sideways type also sets
 * Camerafolow.instance.Onbarie.
 */
using UnityEngine;
public class ScrollbarObject : MonoBehaviour
{
    public enum ScrollStyle
    {
        freefall,
        lefright,
        down
    }
    bool lefright;
    ScrollStyle GetStyleScroll;
    Rigidbody2D rb;
    public Transform left;
    public Transform right;
    public Transform moveto;
    bool move;
    public float speed;
    void Start()
    {
        lefright = true;
        switch (gameObject.tag)
        {
            case "freefall":
                // With int arguments, Random.Range excludes the maximum, so the start delay is 0,
                // 1, 2, 3 or 4 s.
                Invoke("Getmove", Random.Range(0, 5));
                GetStyleScroll = ScrollStyle.freefall;
                break;
            case "ptatformleftright":
                GetStyleScroll = ScrollStyle.lefright;
                // Requires a parent with "maxleft" and "maxright" children; the platform heads
                // right first.
                left = transform.parent.transform.FindChild("maxleft").transform;
                right = transform.parent.transform.FindChild("maxright").transform;
                moveto = right;
                Invoke("Getmove", Random.Range(0, 5));
                break;
            case "ptatformledown":
                // Sinking platforms move at once, with no random delay.
                move = true;
                GetStyleScroll = ScrollStyle.down;
                break;
            // Any other tag leaves move false and the style at its default, freefall, so such a
            // platform still drops when a player touches it.
            default:
                break;
        }

    }
    void Getmove()
    {
        move = true;
    }
    void FixedUpdate()
    {
        if (move)
        {
            switch (GetStyleScroll)
            {
                case ScrollStyle.freefall:
                    break;
                case ScrollStyle.lefright:
                    // MoveTowards stops exactly on the target when it is within one step, which
                    // lets the equality checks flip moveto. At speed 2 and 0.02 s steps, the
                    // platform covers 0.04 units per step.
                    transform.position = Vector2.MoveTowards(transform.position, moveto.position, speed * Time.deltaTime);
                    if (transform.position == left.position)
                    {
                        moveto = right;
                    }
                    if (transform.position == right.position)
                    {
                        moveto = left;
                    }
                    break;
                case ScrollStyle.down:
                    // Moves a fixed 0.02 units per physics step, regardless of Time.deltaTime.
                    // Below y -2 it jumps back to y 8, a 10-unit loop.
                    transform.Translate(0, -0.02f, 0);
                    if (transform.position.y < -2)
                    {
                        transform.position = new Vector2(transform.position.x, 8);
                    }
                    break;
                default:
                    break;
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The Rigidbody2D null check makes the drop start only once, on first contact. Gravity
        // then pulls the platform down with the parented player, and freezeRotation keeps it
        // level.
        if (collision.gameObject.tag == "Player" && GetStyleScroll == ScrollStyle.freefall && GetComponent<Rigidbody2D>() == null)
        {
            collision.gameObject.transform.parent = gameObject.transform;
            collision.gameObject.GetComponent<PlayerMoving>()._alowjump = true;
            gameObject.AddComponent<Rigidbody2D>();
            gameObject.GetComponent<Rigidbody2D>().freezeRotation = true;
        }
        if (GetStyleScroll == ScrollStyle.lefright && collision.gameObject.tag == "Player")
        {
            collision.gameObject.transform.parent = gameObject.transform;
            // The camera flag is raised only while the player is below y 12.
            if (collision.gameObject.transform.position.y < 12)
            {
                Camerafolow.instance.Onbarie = true;
            }
        }
        if (GetStyleScroll == ScrollStyle.down && collision.gameObject.tag == "Player")
        {
            // Same rule as the other platforms: a pivot more than 0.5 units above means standing;
            // anything lower is pushed down at speed 2.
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
            // Onbarie is cleared on any player exit, whatever the style.
            Camerafolow.instance.Onbarie = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (GetStyleScroll == ScrollStyle.lefright)
        {
            // Only contacts other than the player and "sowanimation" objects flip lefright.
            if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "sowanimation")
            {
                lefright = !lefright;
            }
        }
    }
    /// <summary>
    /// Repeats the Enter handling on every contact step, so a player who did not meet the Enter
    /// conditions is still parented once they do. _alowjump is also kept true while touching.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {

        if (collision.transform.gameObject.tag == "Player")
        {
            collision.transform.gameObject.GetComponent<PlayerMoving>()._alowjump = true;
            // Here a freefall drop starts on contact from any side, with no height check.
            if (GetStyleScroll == ScrollStyle.freefall && GetComponent<Rigidbody2D>() == null)
            {
                collision.gameObject.transform.parent = gameObject.transform;
                gameObject.AddComponent<Rigidbody2D>();
                gameObject.GetComponent<Rigidbody2D>().freezeRotation = true;
            }
        }
        if (GetStyleScroll == ScrollStyle.lefright && collision.transform.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerMoving>()._alowjump = true;
            collision.gameObject.transform.parent = gameObject.transform;
            if (collision.gameObject.transform.position.y < 12)
            {
                Camerafolow.instance.Onbarie = true;
            }
        }
        if (GetStyleScroll == ScrollStyle.down && collision.transform.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerMoving>()._alowjump = true;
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
}
