/*
 * Central spawner for item and coin effects, reached through the static Instance set in Awake.
 * Start builds three pools, all deactivated: 30 burst effects, 50 flying coins and 20 flying
 * stars. Effctcoin, ShowCointMove and ShowStarMove hand pool entries out round-robin with an index
 * that wraps to 0, so the oldest entry is reused. Block rewards (coin, mushroom, never-die item,
 * diamond) are instantiated fresh, raised by coroutines and then parented to "Map1".
 * EnambeItemNotdie runs the timed invincibility state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour
{
    public enum Stylemushroom
    {
        big,
        bigred,
        isnull
    }
    public List<GameObject> ListCoinMove = new List<GameObject>();
    public List<GameObject> ListStarMove = new List<GameObject>();
    public GameObject coin;
    public GameObject itemnam;
    public GameObject namred;
    public GameObject neverdieoj;
    public GameObject getdiamond;
    public static ItemManager Instance;
    /// <summary>
    /// Chooses namred over itemnam in Getitemnam.
    /// </summary>
    public bool isbigmushroom;
    public bool isbigmushroomfile;
    public bool neverdie;
    /// <summary>
    /// Static, so its value is shared by every ItemManager and is not reset when a new one starts.
    /// </summary>
    public static bool showbox;
    public GameObject showeffct;
    bool move;
    bool alowblok = true;
    // Use this for initialization
    void Awake()
    {
        // Set in Awake so that other scripts' Start methods can already reach
        // ItemManager.Instance.
        Instance = this;
    }
    void Start()
    {
     
        Instantiate(showeffct);
        neverdie = false;
        isbigmushroomfile= false;
        CreateCoin();
        CreateCoinitem();
        CreateStaritem();
        // move stays false for the first 2.5 s, so ShowCointMove ignores every request in that
        // window.
        Invoke("IsAlowMoveCoint", 2.5f);
    }
    void IsAlowMoveCoint()
    {
        move = true;
    }

    void CreateCoinitem()
    {
        for (int i = 0; i < 50; i++) //CreateItemcoint
        {
            ListCoinMove.Add(Instantiate(Createcoinmove));
        }
        for (int i = 0; i < ListCoinMove.Count; i++)
        {
            ListCoinMove[i].SetActive(false);
        }
    }
    public void ShowCointMove(Vector2 vt)
    {
        if (move)
        {
            // Round-robin: with 50 coins, index 49 is used and then wraps to 0, so the 51st call
            // repositions the first coin even if it is still flying.
            ListCoinMove[indexcoin].SetActive(true);
            ListCoinMove[indexcoin].transform.position = vt;
            indexcoin++;
            if (indexcoin == ListCoinMove.Count)
            {
                indexcoin = 0;
            }
        }
    }
    void CreateStaritem()
    {
        for (int i = 0; i < 20; i++)
        {
            ListStarMove.Add(Instantiate(Createstarnmove));
        }
        for (int i = 0; i < ListStarMove.Count; i++)
        {
            ListStarMove[i].SetActive(false);
        }
    }
    /// <summary>
    /// Unlike coins, stars are not gated by move. The label shows "+" and valuestar, so 10 gives
    /// "+10". GetEnable is called only after the amounts and text are set.
    /// </summary>
    public void ShowStarMove(Vector2 vt, int valuestar, int valuecoint)
    {
        ListStarMove[indexstar].SetActive(true);
        ListStarMove[indexstar].transform.position = vt;
        ListStarMove[indexstar].GetComponent<StarMove>().addcoint = valuestar;
        ListStarMove[indexstar].GetComponent<StarMove>().addgold = valuecoint;
        ListStarMove[indexstar].GetComponent<StarMove>().tex.text = "+" + valuestar.ToString();
        ListStarMove[indexstar].GetComponent<StarMove>().GetEnable();
        indexstar++;
        if (indexstar == ListStarMove.Count)
        {
            indexstar = 0;
        }
    }
    /// <summary>
    /// Spawns 50 coins, one every 0.03 s (about 1.5 s in all). Each is scattered up to 0.5 units on
    /// both axes around vt and gets a burst effect plus a flying coin.
    /// </summary>
    public IEnumerator Get100Coint(Vector2 vt)
    {
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.03f);
            Vector2 positions = new Vector2(vt.x + Random.Range(-0.5f, 0.5f), vt.y + Random.Range(-0.5f, 0.5f));
            Effctcoin(positions);
            ShowCointMove(positions);
        }
    }
    public IEnumerator ShowBOxHide()
    {
        // Runs once: box latches true, so later calls do nothing. Hidden blocks, recognised by a
        // trigger BoxCollider2D, get their sprite shown and their collider made solid.
        if (showbox && !box)
        {
            box = true;
            List<GameObject> showBox = new List<GameObject>();
            showBox.AddRange( GameObject.FindGameObjectsWithTag("itemnam"));
            showBox.AddRange(GameObject.FindGameObjectsWithTag("itemblock"));
            showBox.AddRange(GameObject.FindGameObjectsWithTag("getdiamond"));
            for (int i = 0; i < showBox.Count; i++)
            {
                if(showBox[i].GetComponent<BoxCollider2D>().isTrigger)
                {
                    showBox[i].GetComponent<SpriteRenderer>().enabled = true;
                    showBox[i].GetComponent<BoxCollider2D>().isTrigger = false;
                }
            }
            
            yield return new WaitForSeconds(0);
        }
    }
    public void GetCoin(Vector3 poition)
    {
        // Adds a further 0.3 units to the height, on top of the 0.25 that ItemBlock already adds.
        GameObject block = Instantiate(coin, new Vector2(poition.x, poition.y + 0.3f), transform.rotation);
        StartCoroutine(UpBlock(block));
    }
    /// <summary>
    /// An added Rigidbody2D with gravity scale 1.5 and upward speed 6 makes the coin pop up and
    /// fall back. The coin is destroyed after 0.8 s whatever its position.
    /// </summary>
    public IEnumerator UpBlock(GameObject block)
    {
        block.AddComponent<Rigidbody2D>();
        block.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
        block.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
        yield return new WaitForSeconds(0.8f);
        Destroy(block);
    }
    public void Getitemnam(Vector3 poition)
    {
        GameObject itemget = isbigmushroom ? namred : itemnam;
        GameObject block = Instantiate(itemget, poition, transform.rotation);
        StartCoroutine(ShowItemnam(block));
    }
    public void GetitemNẻverdie(Vector3 poition)
    {
        GameObject block = Instantiate(neverdieoj, poition, transform.rotation);
        StartCoroutine(ShowItemNeverDie(block));
    }
    /// <summary>
    /// Twelve 0.03-unit steps every 0.04 s raise the item 0.36 units over about 0.48 s. The null
    /// checks skip an item that was destroyed mid-rise. Collider, mushroomItem and gravity are
    /// switched on only for items with a CircleCollider2D, so movement starts after the item has
    /// emerged.
    /// </summary>
    IEnumerator ShowItemnam(GameObject item)
    {
        for (int i = 0; i < 12; i++)
        {
            yield return new WaitForSeconds(0.04f);
            if (item != null)
            {
                item.transform.Translate(0, 0.03f, 0);
            }
        }
        if (item != null)
        {
            item.transform.SetParent(GameObject.Find("Map1").transform);
            if (item.GetComponent<CircleCollider2D>())
            {
                item.GetComponent<CircleCollider2D>().enabled = true;
                item.GetComponent<mushroomItem>().enabled = true;
                item.GetComponent<Rigidbody2D>().gravityScale = 1;
            }
        }
    }
    /// <summary>
    /// Thirty 0.03-unit steps raise the item 0.9 units over about 1.2 s before it is parented to
    /// "Map1".
    /// </summary>
    IEnumerator ShowItemNeverDie(GameObject item)
    {
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.04f);
            if (item != null)
            {
                item.transform.Translate(0, 0.03f, 0);
            }
        }
        if (item != null)
        {
            item.transform.SetParent(GameObject.Find("Map1").transform);
        }
    }

    /// <summary>
    /// Guarded by neverdie, so a second call while active does nothing. After waiting timedelaydie
    /// seconds, the duration resets to 30, so a changed value lasts for one activation only. The
    /// "shi" preference is zeroed and saved. PlayerMoving.NeverDie(false) follows 0.1 s after the
    /// flag clears.
    /// </summary>
    public IEnumerator EnambeItemNotdie()
    {
        if (!neverdie)
        {
            neverdie = true;
            if (Soundmanager.instance != null)
            {
                Soundmanager.instance.SetSoundBạkgroud("star_bonus");
            }

            PlayerMoving.instance.gameObject.transform.FindChild("neverdie").gameObject.SetActive(true);
            yield return new WaitForSeconds(timedelaydie);
            if (timedelaydie != 30)
            {
                timedelaydie = 30;
            }
            PlayerMoving.instance.gameObject.transform.FindChild("neverdie").gameObject.SetActive(false);
            PlayerPrefs.SetInt("shi", 0);
            if (Soundmanager.instance != null)
            {
                Soundmanager.instance.Loadingleveagain();
            }
            PlayerPrefs.Save();
            neverdie = false;
            yield return new WaitForSeconds(0.1f);
            PlayerMoving.instance.NeverDie(false);
        }
    }
    /// <summary>
    /// Raises the diamond 0.9 units in thirty steps every 0.02 s (about 0.6 s). The loop stops
    /// early if the item is destroyed, and only a surviving item is parented to "Map1".
    /// </summary>
    public IEnumerator Getdiamond(Vector3 position)
    {
        GameObject item = Instantiate(getdiamond, position, transform.rotation);
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.02f);
            if (item != null)
            {
                item.transform.Translate(0, 0.03f, 0);
            }
            else
            {
                break;
            }
        }
        if (item != null)
        {
            item.transform.SetParent(GameObject.Find("Map1").transform);
        }
        yield return 0;
    }

    public float timedelaydie = 30;
    List<GameObject> effct = new List<GameObject>();
    public GameObject effctcoin;

    public void CreateCoin()
    {
        for (int i = 0; i < 30; i++)
        {
            effct.Add(Instantiate(effctcoin, transform.position, Quaternion.identity));

        }
        for (int i = 0; i < effct.Count; i++)
        {
            effct[i].SetActive(false);
        }
    }
    /// <summary>
    /// Round-robin index into the effct pool, wrapping at its count.
    /// </summary>
    int value;
    public void Effctcoin(Vector2 position)
    {

        effct[value].gameObject.transform.position = position;
        effct[value].SetActive(true);
        StartCoroutine(Delay(effct[value]));
        value++;
        if (value == effct.Count)
        {
            value = 0;
        }
    }
    /// <summary>
    /// Hides a burst effect 0.9 s after it was shown, returning it to the pool.
    /// </summary>
    IEnumerator Delay(GameObject et)
    {
        yield return new WaitForSeconds(0.9f);
        et.SetActive(false);
    }
    public GameObject Createcoinmove;//CoinCreateItemMove
    int indexcoin;
    public GameObject Createstarnmove;//starCreateItemMove
    int indexstar;
    /// <summary>
    /// Latch that keeps ShowBOxHide to a single run.
    /// </summary>
    public bool box;
}
