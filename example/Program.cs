/*
 * Builds a small scene, then plays one run through it. A box tagged "itemblockcoin" gets an
 * ItemBlock and is hit once, and after a wait the ItemManager's Get100Coint coroutine runs at the
 * box's position. The coin count that Uimanager ends with is printed. Build only creates objects
 * and components; time advances only through Scene.Step and Scene.Run, in frames of 0.02 s.
 */
using UnityEngine;

// Does the engine's part: builds a small scene from the game's scripts and runs its frames.
public static class Program
{
    public static void Main()
    {
        Build();
        var box = new GameObject("box") { tag = "itemblockcoin" };
        box.transform.position = new Vector3(3, 2, 0);
        box.AddComponent<Animator>();
        box.AddComponent<ItemBlock>();

        // The first step runs Start and the first Update on the new scripts before the block is
        // hit.
        Scene.Step();
        box.GetComponent<ItemBlock>().HideAnimation();
        // The pool test also waits 2.5 s after its first step before it calls Get100Coint.
        Scene.Run(2.6f);
        ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(box.transform.position));
        Scene.Run(4);
        System.Console.WriteLine("coins counted by Uimanager: " + Uimanager.instance.coin);
    }

    /// <summary>
    /// The scene's common parts: the camera, the Uimanager, the Soundmanager, the player, "Map1" and
    /// the ItemManager with its prefabs.
    /// </summary>
    public static void Build()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camerafolow>();
        var pointCoin = new GameObject("point_coin");
        // point_coin is a child of the camera, so it moves with the camera; with the camera at the
        // origin, its local offset is also (-6, 4, 0).
        pointCoin.transform.parent = camera.transform;
        pointCoin.transform.position = new Vector3(-6, 4, 0);

        new GameObject("Uimanager").AddComponent<Uimanager>();

        var sound = new GameObject("Soundmanager");
        sound.AddComponent<AudioSource>();
        var soundmanager = sound.AddComponent<Soundmanager>();
        soundmanager.backgroud = new AudioClip { name = "level" };
        // SetSoundBạkgroud picks from clips by name, so "level" and "star_bonus" are the clips it
        // can switch between; backgroud is listed too so that it can be chosen by name.
        soundmanager.clips = new[] { soundmanager.backgroud, new AudioClip { name = "star_bonus" } };

        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        var neverdie = new GameObject("neverdie");
        neverdie.transform.parent = player.transform;
        // neverdie starts inactive; in the tests, EnambeItemNotdie turns it on for the
        // invincibility time.
        neverdie.SetActive(false);
        var amin3D = new GameObject("amin3D");
        amin3D.AddComponent<Animator>();
        amin3D.transform.parent = player.transform;
        player.AddComponent<PlayerMoving>().amin3D = amin3D;

        new GameObject("Map1");

        var manager = new GameObject("ItemManager").AddComponent<ItemManager>();
        manager.coin = Scene.Prefab("coin");
        // Prefabs stay out of the scene until they are copied, and each copy keeps this tag, which
        // the tests use to find popped coins.
        manager.coin.tag = "coin";
        manager.itemnam = Scene.Prefab("itemnam");
        manager.namred = Scene.Prefab("namred");
        manager.neverdieoj = Scene.Prefab("neverdieoj");
        manager.getdiamond = Scene.Prefab("getdiamond");
        manager.showeffct = Scene.Prefab("showeffct");
        manager.effctcoin = Scene.Prefab("effctcoin");
        manager.Createcoinmove = Scene.Prefab("Createcoinmove");
        // Instantiate copies field values, so every pooled copy of this prefab also gets speed 10.
        manager.Createcoinmove.AddComponent<Coinmove>().speed = 10;
        manager.Createstarnmove = Scene.Prefab("Createstarnmove");
        // tex points at the prefab's own TextMesh; Instantiate redirects that reference to each
        // copy's TextMesh, so every star writes its own text.
        manager.Createstarnmove.AddComponent<StarMove>().tex = manager.Createstarnmove.AddComponent<TextMesh>();
    }
}
