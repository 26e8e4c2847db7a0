/*
 * Bounces the player. Entering the trigger starts the "play" animation and clears the player
 * model's "jump" flag; leaving it stops "play". UpPlayer does the launch.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing "mfx" key, which leaves the trampoline
        // silent.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("mfx");
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            PlayerMoving.instance.amin3D.GetComponent<Animator>().SetBool("jump", false);
            GetComponent<Animator>().SetBool("play", true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GetComponent<Animator>().SetBool("play", false);
        }
    }
    public void UpPlayer()
    {
        GetComponent<AudioSource>().Play();
        GetComponent<Animator>().SetBool("play", false);
        PlayerMoving.instance.amin3D.GetComponent<Animator>().SetBool("jump", true);
        // Keeps the player's horizontal speed and sets the upward speed to 18.
        PlayerMoving.instance.GetComponent<Rigidbody2D>().velocity = new Vector2(PlayerMoving.instance.GetComponent<Rigidbody2D>().velocity.x, 18);
    }

}
