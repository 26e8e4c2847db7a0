/*
 * Drives the game's item scripts through the scene. Each test builds objects and calls the scripts
 * directly, or through SendMessage for their private message methods. Time advances with
 * Scene.Step and Scene.Run, and the tests then check animator flags, the counts in Uimanager,
 * positions, and which objects still exist. Frames are 0.02 s, so Run(0.5f) is 25 steps. Destroy
 * takes effect at the end of a step, so every check for a removed object follows a Step or a Run.
 */
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    [Fact]
    public void BomwaterPlaysForThePlayerOnlyAndIsRemoved()
    {
        var bom = Make("bom");
        var animator = bom.AddComponent<Animator>();
        bom.AddComponent<Bomwater>();
        // A collider on an enemy leaves "bum" unset; the player's collider, passed next, sets it.
        bom.SendMessage("OnTriggerEnter2D", Make("enemy", "enemy").AddComponent<BoxCollider2D>());
        Assert.False(animator.GetBool("bum"));
        bom.SendMessage("OnTriggerEnter2D", Player.GetComponent<Collider2D>());
        Assert.True(animator.GetBool("bum"));

        bom.SendMessage("Destroithis");
        Scene.Step();
        // == null here is Object's operator, which is true for a destroyed object even though bom
        // still holds the reference.
        Assert.True(bom == null);
    }

    [Fact]
    public void BumBomIsRemoved()
    {
        var bom = Make("bum");
        bom.AddComponent<BumBom>();
        bom.SendMessage("Destroids");
        Scene.Step();
        // Removed objects leave the scene's list, so Find returns null after the step.
        Assert.Null(GameObject.Find("bum"));
    }

    [Fact]
    public void CoinmoveFliesToPointCoinAndCountsOnce()
    {
        var coin = Make("coin", x: 4, y: -3);
        coin.AddComponent<Coinmove>().speed = 10;
        // If point_coin sits at (-6, 4) as Program.Build places it, the coin starts √149 ≈ 12.2
        // units away. The coin has not arrived after 0.5 s; after 1.5 s it has been counted
        // exactly once and deactivated.
        Scene.Run(0.5f);
        Assert.Equal(0, Uimanager.instance.coin);
        Scene.Run(1);
        Assert.Equal(1, Uimanager.instance.coin);
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void ItemBlockTakesItsContentsFromItsTag()
    {
        var boxes = new[] { "itemblockcoin", "bostup", "itemnam", "getneverdie", "diamond" };
        foreach (var tag in boxes)
        {
            Make(tag, tag).AddComponent<Animator>().gameObject.AddComponent<ItemBlock>();
        }
        // The step runs each ItemBlock's Start and first Update; the contents are checked only
        // after that.
        Scene.Step();
        ItemBlock Box(string tag) => GameObject.Find(tag).GetComponent<ItemBlock>();
        // Expected: 5 coins for "itemblockcoin" and "bostup", and none for the three item boxes,
        // which set itembig, neverdie or diamond instead.
        Assert.Equal(new[] { 5, 5, 0, 0, 0 }, System.Array.ConvertAll(boxes, t => Box(t).coin));
        Assert.True(Box("itemnam").itembig && Box("getneverdie").neverdie && Box("diamond").diamond);
    }

    [Fact]
    public void ItemBlockHitTakesTheItemFlagsBeforeItPopsACoin()
    {
        var box = Make("box", "itemnam", x: 2, y: 1);
        var animator = box.AddComponent<Animator>();
        var block = box.AddComponent<ItemBlock>();
        Scene.Step();
        // After the step, itembig comes from the "itemnam" tag; neverdie is set by hand so the
        // block holds two flags.
        block.neverdie = true;

        // First hit: sets "getitem" and clears itembig, but leaves neverdie.
        block.HideAnimation();
        Assert.True(animator.GetBool("getitem"));
        Assert.False(block.itembig);
        Assert.True(block.neverdie);
        // The second hit clears neverdie and pops no coin.
        block.HideAnimation();
        Assert.False(block.neverdie);
        Assert.Empty(GameObject.FindGameObjectsWithTag("coin"));
        // The third hit, with both flags gone, pops a coin 0.55 above the box: y 1 becomes 1.55.
        block.HideAnimation();
        Assert.Equal(new Vector3(2, 1.55f, 0), GameObject.FindGameObjectsWithTag("coin")[0].transform.position);
    }

    [Fact]
    public void ItemBlockHideReplaysOnlyWithoutItem()
    {
        var box = Make("box");
        var animator = box.AddComponent<Animator>();
        var block = box.AddComponent<ItemBlock>();
        Scene.Run(0.2f);
        Assert.False(animator.GetBool("getitem"));

        block.haveitem = false;
        // Turning the box off and on calls OnEnable again; with haveitem false, "getitem" is then
        // set within 0.2 s.
        box.SetActive(false);
        box.SetActive(true);
        Scene.Run(0.2f);
        Assert.True(animator.GetBool("getitem"));
    }

    [Fact]
    public void ItemManagerPoolsWaitThenGet100CointCountsFiftyCoins()
    {
        var manager = ItemManager.Instance;
        // After the first step, the manager has made the showeffct copy and its pools: 50 moving
        // coins and 20 stars, all inactive.
        Scene.Step();
        Assert.NotNull(GameObject.Find("showeffct(Clone)"));
        Assert.Equal(50, manager.ListCoinMove.Count);
        Assert.Equal(20, manager.ListStarMove.Count);
        Assert.DoesNotContain(manager.ListCoinMove, c => c.activeSelf);
        Assert.DoesNotContain(manager.ListStarMove, c => c.activeSelf);

        // Called this early, ShowCointMove activates none of the pooled coins.
        manager.ShowCointMove(new Vector2(1, 1));
        Assert.DoesNotContain(manager.ListCoinMove, c => c.activeSelf);

        Scene.Run(2.5f);
        // After 2.5 s more, Get100Coint at (5, 0) shows the effctcoin copy within 0.5 s; 4 s
        // later, 50 coins have reached Uimanager and the effect is gone.
        manager.StartCoroutine(manager.Get100Coint(new Vector2(5, 0)));
        Scene.Run(0.5f);
        Assert.NotNull(GameObject.Find("effctcoin(Clone)"));
        Scene.Run(4);
        Assert.Equal(50, Uimanager.instance.coin);
        Assert.Null(GameObject.Find("effctcoin(Clone)"));
    }

    [Fact]
    public void ShowStarMoveShowsAndAddsItsValues()
    {
        var manager = ItemManager.Instance;
        Scene.Step();
        // StarMove adds addcoint to the score and addgold to the coins; these two calls leave the
        // score at 100 + 200 = 300 and the coins at 3 + 0 = 3.
        manager.ShowStarMove(new Vector2(1, 2), 100, 3);
        manager.ShowStarMove(new Vector2(4, 2), 200, 0);
        // The second call used the second pooled star; its Vector2 position becomes (4, 2, 0).
        var star = manager.ListStarMove[1];
        Assert.True(star.activeSelf);
        Assert.Equal(new Vector3(4, 2, 0), star.transform.position);
        Assert.Equal("+200", star.GetComponent<TextMesh>().text);
        Assert.Equal(300, Uimanager.instance.score);
        Assert.Equal(3, Uimanager.instance.coin);
        // StarMove's Hide is invoked 0.5 s after GetEnable, so the star is off within 1 s.
        Scene.Run(1);
        Assert.False(star.activeSelf);
    }

    [Fact]
    public void GetCoinPopsACoinThatIsDestroyed()
    {
        ItemManager.Instance.GetCoin(new Vector3(1, 1, 0));
        var coin = GameObject.FindGameObjectsWithTag("coin")[0];
        // The coin starts 0.3 above the given point, so y 1 becomes 1.3. Rigidbody2D here never
        // moves it, so gravity 1.5 and upward speed 6 are only stored.
        Assert.Equal(new Vector3(1, 1.3f, 0), coin.transform.position);
        Assert.Equal(1.5f, coin.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(new Vector2(0, 6), coin.GetComponent<Rigidbody2D>().velocity);
        Scene.Run(0.78f);
        // Assert.True(coin) uses Object's bool conversion, which is false once the object is
        // destroyed; the two checks place the removal between 0.78 s and 0.82 s after the call.
        Assert.True(coin);
        Scene.Run(0.04f);
        Assert.False(coin);
    }

    [Fact]
    public void GetitemnamRaisesTheMushroomThenReleasesIt()
    {
        foreach (var prefab in new[] { ItemManager.Instance.itemnam, ItemManager.Instance.namred })
        {
            // Instantiate copies enabled and gravityScale, so each copy starts with its collider
            // and mushroomItem off and no gravity; the asserts below then show that these were
            // switched on.
            prefab.AddComponent<CircleCollider2D>().enabled = false;
            prefab.AddComponent<mushroomItem>().enabled = false;
            prefab.AddComponent<Rigidbody2D>().gravityScale = 0;
        }
        ItemManager.Instance.Getitemnam(new Vector3(1, 1, 0));
        // With isbigmushroom set, the second call makes a copy of namred instead of itemnam.
        ItemManager.Instance.isbigmushroom = true;
        ItemManager.Instance.Getitemnam(new Vector3(1, 1, 0));
        // Right after the call the copy has no parent; it joins Map1 only after rising.
        Assert.Null(GameObject.Find("namred(Clone)").transform.parent);
        Scene.Run(0.6f);
        foreach (var name in new[] { "itemnam(Clone)", "namred(Clone)" })
        {
            var item = GameObject.Find(name);
            // Both mushrooms have risen 0.36, from y 1 to 1.36.
            Assert.Equal(1.36f, item.transform.position.y, 4);
            Assert.Same(GameObject.Find("Map1").transform, item.transform.parent);
            Assert.True(item.GetComponent<CircleCollider2D>().enabled && item.GetComponent<mushroomItem>().enabled);
            Assert.Equal(1, item.GetComponent<Rigidbody2D>().gravityScale);
        }
    }

    [Fact]
    public void GetitemNeverdieRisesThenJoinsTheMap()
    {
        ItemManager.Instance.GetitemNẻverdie(new Vector3(0, 1, 0));
        // Within 1.3 s the item rises 0.9, from y 1 to 1.9, and is moved under Map1.
        Scene.Run(1.3f);
        var item = GameObject.Find("neverdieoj(Clone)");
        Assert.Equal(1.9f, item.transform.position.y, 4);
        Assert.Same(GameObject.Find("Map1").transform, item.transform.parent);
    }

    [Fact]
    public void GetdiamondRisesThenJoinsTheMapUnlessTaken()
    {
        var manager = ItemManager.Instance;
        var map = GameObject.Find("Map1").transform;
        manager.StartCoroutine(manager.Getdiamond(new Vector3(0, 1, 0)));
        Scene.Run(0.1f);
        Object.Destroy(GameObject.Find("getdiamond(Clone)"));
        Scene.Run(1);
        // A diamond destroyed 0.1 s into its rise is never added to Map1, which stays without
        // children.
        Assert.Equal(0, map.GetChildCount());

        manager.StartCoroutine(manager.Getdiamond(new Vector3(0, 1, 0)));
        // Left alone, the second diamond rises 0.9 to y 1.9 and joins Map1 within 1 s.
        Scene.Run(1);
        var item = GameObject.Find("getdiamond(Clone)");
        Assert.Equal(1.9f, item.transform.position.y, 4);
        Assert.Same(map, item.transform.parent);
    }

    [Fact]
    public void EnambeItemNotdieRunsOnceAtATimeThenRestores()
    {
        var manager = ItemManager.Instance;
        var neverdie = Player.transform.FindChild("neverdie").gameObject;
        var music = Soundmanager.instance.GetComponent<AudioSource>();
        Scene.Step();
        PlayerPrefs.SetInt("shi", 1);
        PlayerMoving.instance.neverdie = true;
        manager.timedelaydie = 1;
        // Starting has immediate effects: the music switches to "star_bonus" and the player's
        // neverdie child is turned on.
        manager.StartCoroutine(manager.EnambeItemNotdie());
        Assert.Equal("star_bonus", music.clip.name);
        Assert.True(neverdie.activeSelf);
        Scene.Run(0.5f);
        manager.timedelaydie = 0.2f;
        // A second start 0.5 s in, with 0.2 s, does not end the effect early: 0.8 s after the
        // first start it is still on.
        manager.StartCoroutine(manager.EnambeItemNotdie());
        Scene.Run(0.3f);
        Assert.True(neverdie.activeSelf);
        Assert.Equal("star_bonus", music.clip.name);
        // About 1.05 s in, the first run's 1 s is over: the child is off, timedelaydie is back to
        // 30, "shi" is 0, and the "level" clip plays again.
        Scene.Run(0.25f);
        Assert.False(neverdie.activeSelf);
        Assert.Equal(30, manager.timedelaydie);
        Assert.Equal(0, PlayerPrefs.GetInt("shi"));
        Assert.Equal("level", music.clip.name);
        // PlayerMoving.neverdie is cleared only some frames later, within another 0.1 s.
        Assert.True(PlayerMoving.instance.neverdie);
        Scene.Run(0.1f);
        Assert.False(PlayerMoving.instance.neverdie);

        // With no Soundmanager, the run still turns the child on and then off; its 0.2 s fits
        // within the 0.3 s run.
        Soundmanager.instance = null;
        manager.timedelaydie = 0.2f;
        manager.StartCoroutine(manager.EnambeItemNotdie());
        Assert.True(neverdie.activeSelf);
        Scene.Run(0.3f);
        Assert.False(neverdie.activeSelf);
    }

    [Fact]
    public void ShowBOxHideRevealsHiddenBoxesOnce()
    {
        GameObject Box(string tag, bool hidden)
        {
            var box = Make(tag, tag);
            // A hidden box has its sprite off and its collider set as a trigger; revealing it
            // makes the collider solid.
            box.AddComponent<SpriteRenderer>().enabled = !hidden;
            box.AddComponent<BoxCollider2D>().isTrigger = hidden;
            return box;
        }
        var boxes = new[] { Box("itemnam", true), Box("itemblock", true), Box("getdiamond", true), Box("other", true) };
        var manager = ItemManager.Instance;
        ItemManager.showbox = false;
        // With showbox false, nothing is revealed.
        manager.StartCoroutine(manager.ShowBOxHide());
        Assert.True(boxes[0].GetComponent<BoxCollider2D>().isTrigger);

        ItemManager.showbox = true;
        manager.StartCoroutine(manager.ShowBOxHide());
        // With showbox true, the itemnam, itemblock and getdiamond boxes become solid and the
        // getdiamond box becomes visible; the "other" box stays a trigger.
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(boxes, b => b.GetComponent<BoxCollider2D>().isTrigger));
        Assert.True(boxes[2].GetComponent<SpriteRenderer>().enabled);
        var later = Box("itemnam", true);
        manager.StartCoroutine(manager.ShowBOxHide());
        // A box made after the reveal stays hidden on a further call, even though showbox is still
        // true.
        Assert.True(later.GetComponent<BoxCollider2D>().isTrigger);
        // showbox is static, so it is reset here to keep it from carrying into other tests.
        ItemManager.showbox = false;
    }

    [Fact]
    public void GetitemFollowsThePlayerAndSwitchesOnAndOff()
    {
        var effect = Make("getitem");
        var animator = effect.AddComponent<Animator>();
        var sprite = effect.AddComponent<SpriteRenderer>();
        effect.AddComponent<Getitem>();
        Player.transform.position = new Vector3(3, 4, 0);
        Scene.Step();
        // After one step, the effect stands at the player's position.
        Assert.Equal(new Vector3(3, 4, 0), effect.transform.position);
        Getitem.instance.offatip();
        // offatip turns off both the animator and the sprite; OnEnableefct turns both back on.
        Assert.False(animator.enabled || sprite.enabled);
        Getitem.instance.OnEnableefct();
        Assert.True(animator.enabled && sprite.enabled);
    }
}
