/*
 * Kill zone trigger that clears objects entering it. It drops whatever rides on a falling
 * platform, and destroys cannon objects, coins, "chong" objects carrying CastleFireball, and most
 * other physics bodies. Player, "sowanimation", "die", "cannon" and "freefall" objects are
 * excluded from the general physics-body rule.
 */
using UnityEngine;

public class KillALL : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "freefall")
        {
            Debug.Log("roi");
            // The first child of a falling platform, such as a parented player, is lifted 0.5
            // units and detached. The platform itself is spared by the exclusions below.
            if (collision.gameObject.transform.GetChildCount() != 0)
            {
                collision.gameObject.transform.GetChild(0).gameObject.transform.Translate(0, 0.5f, 0);
                collision.gameObject.transform.GetChild(0).gameObject.transform.parent = null;
            }
        }
        if (collision.gameObject.tag == "cannon" || collision.gameObject.tag == "coin")
        {
            // Cannon and coin objects are destroyed only when they carry a BoxCollider2D.
            if (collision.gameObject.GetComponent<BoxCollider2D>())
            {
                Destroy(collision.gameObject);
            }
        }
        if (collision.gameObject.tag != "Player" &&
            collision.gameObject.tag != "sowanimation" &&
            collision.gameObject.tag != "die" &&
            collision.gameObject.tag != "cannon" &&
            collision.gameObject.tag != "freefall"
            && collision.gameObject.GetComponent<Rigidbody2D>())
        {
            Destroy(collision.gameObject);
        }

        // Catches "chong" objects with CastleFireball even when they have no Rigidbody2D.
        if (collision.gameObject.tag == "chong" && collision.gameObject.GetComponent<CastleFireball>()) Destroy(collision.gameObject);
    }
}
