/*
 * Sets what a block yields from its tag in Start and plays its hit animation. HideAnimation spends
 * a big-item or never-die flag if one is set, and otherwise pops a coin through
 * ItemManager.GetCoin. After 0.5 s, Hide replays "getitem" only if haveitem has been cleared.
 */
using UnityEngine;

public class ItemBlock : MonoBehaviour
{
    public bool haveitem;
    public int coin;
    public bool itembig;
    public bool neverdie;
    public bool diamond;

    // Use this for initialization
    void Start()
    {
        // haveitem starts true, so Hide does nothing until something sets it false.
        haveitem = true;
        itembig = false;
        neverdie = false;
        if (gameObject.tag == "getneverdie")
        {
            neverdie = true;
        }
        if (gameObject.tag == "diamond")
        {
            diamond = true;
        }
        if (gameObject.tag == "itemnam")
        {
            itembig = true;
        }
        // Blocks tagged "itemblockcoin" or "bostup" get coin 5; any other tag resets coin to 0.
        if (gameObject.tag == "itemblockcoin" || gameObject.tag == "bostup")
        {
            coin = 5;
        }
        else
        {
            coin = 0;
        }

    }
    public void HideAnimation()
    {

        
        // Each call spends only one reward. itembig takes priority over neverdie, and a coin
        // spawns only when both are already false. The 0.25 offset places the coin just above the
        // block's centre.
        if (itembig)
        {
            itembig = false;
        }
        else if (neverdie)
        {
            neverdie = false;
        }
        else
        {
            ItemManager.Instance.GetCoin(new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z));

        }
        GetComponent<Animator>().SetTrigger("getitem");
        Invoke("Hide", 0.5f);
    }
    public void ShowBoxItemInvisible()
    {
        GetComponent<Animator>().SetTrigger("getitem");
        Invoke("Hide", 0.1f);
    }
    public void HideAnimationmoritem()
    {
        ItemManager.Instance.GetCoin(new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z));
    }

    void Hide()
    {
        if (!haveitem)
        {
            GetComponent<Animator>().SetTrigger("getitem");
        }
    }
    /// <summary>
    /// Every time the block is enabled, Hide is scheduled 0.1 s later.
    /// </summary>
    private void OnEnable()
    {
        Invoke("Hide", 0.1f);
    }
}
