/*
 * Checks platform components by building objects with Make, advancing the scene with Scene.Step or
 * Scene.Run, and calling the components' handlers by name through SendMessage. Range samples an
 * object's position after every step, so a test can assert the full span of a back-and-forth path.
 * AssertRides, from the base class, checks that a player landing on a platform is parented to it
 * and one hitting it from below is pushed down. Each test relies on the base constructor having
 * cleared and rebuilt the scene first.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
    /// <summary>Runs the given seconds and returns the lowest and highest x and y the object passed.</summary>
    static (float minx, float maxx, float miny, float maxy) Range(GameObject obj, float seconds)
    {
        var p = obj.transform.position;
        // The starting position seeds all four bounds, so the start point counts even when seconds
        // is zero and no step runs.
        var range = (p.x, p.x, p.y, p.y);
        // Time advances by one frame per pass. At 0.02 seconds a frame, 2.1 seconds takes about
        // 105 steps.
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            Scene.Step();
            p = obj.transform.position;
            // The tuple literal has no names, so its fields are read as Item1 to Item4 in the
            // order min x, max x, min y, max y.
            range = (System.Math.Min(range.Item1, p.x), System.Math.Max(range.Item2, p.x), System.Math.Min(range.Item3, p.y), System.Math.Max(range.Item4, p.y));
        }
        return range;
    }

    [Fact]
    public void ChildrotayFollowsItsTargetAndCarriesThePlayer()
    {
        var target = Make("target", x: 1, y: 2);
        var platform = Make("platform");
        platform.AddComponent<Childrotay>().tagetfolow = target.transform;
        // Stepping once before moving the target, then once after, shows the platform takes the
        // target's new position within a single frame.
        Scene.Step();
        target.transform.position = new Vector3(5, 6, 0);
        Scene.Step();
        Assert.Equal(new Vector3(5, 6, 0), platform.transform.position);
        AssertRides(platform);
    }

    [Fact]
    public void KillALLRemovesStrayObjectsAndDropsTheRider()
    {
        var kill = Make("kill");
        kill.AddComponent<KillALL>();
        // Each stray is named and tagged alike, placed at y 1, and given a circle collider unless
        // box is set.
        GameObject Stray(string tag, bool body, bool box)
        {
            var obj = Make(tag, tag, y: 1);
            if (body) obj.AddComponent<Rigidbody2D>();
            if (box) obj.AddComponent<BoxCollider2D>();
            else obj.AddComponent<CircleCollider2D>();
            return obj;
        }
        var freefall = Stray("freefall", true, false);
        // The player starts at height 2, riding the freefall stray, so the kill handler's effect
        // on a parented rider can be checked.
        Player.transform.position = new Vector3(0, 2, 0);
        Player.transform.parent = freefall.transform;
        var fireball = Stray("chong", false, false);
        fireball.AddComponent<CastleFireball>();
        // The expected array below matches this order. The first six objects must survive and the
        // last four must be destroyed.
        var objects = new[] { freefall, Player, Stray("sowanimation", true, false), Stray("die", true, false), Stray("cannon", true, false),
            Stray("chong", false, false), Stray("cannon", false, true), Stray("coin", false, true), Stray("enemy", true, false), fireball };
        foreach (var obj in objects)
        {
            // The same trigger handler receives every collider, one call per object.
            kill.SendMessage("OnTriggerEnter2D", obj.GetComponent<Collider2D>());
        }
        // Unity carries out Destroy at the end of a frame, so a step is needed before the checks
        // below.
        Scene.Step();
        Assert.Null(Player.transform.parent);
        Assert.Equal(2.5f, Player.transform.position.y);
        // A destroyed Unity object converts to false, which lets a plain bool array record which
        // objects survived.
        Assert.Equal(new[] { true, true, true, true, true, true, false, false, false, false }, System.Array.ConvertAll(objects, o => (bool)o));
    }

    [Fact]
    public void RotayObjectSpinsAndDrawsItsTwoPoints()
    {
        var rotay = Make("rotay");
        var line = Make("line");
        var spinner = line.AddComponent<RotayObject>();
        spinner.rotay = rotay;
        spinner.speedroty = 90;
        spinner.taget = Make("taget", x: 3, y: 1);
        spinner.tagetdich = Make("tagetdich", x: -1, y: 2);
        // One second at 90 degrees a second should leave the rotation at z 90, checked to three
        // decimal places.
        Scene.Run(1);
        Assert.Equal(90, rotay.transform.rotation.eulerAngles.z, 3);
        var renderer = line.GetComponent<LineRenderer>();
        Assert.Equal(2, renderer.positionCount);
        // Point 0 is drawn at tagetdich and point 1 at taget.
        Assert.Equal(new Vector3(-1, 2, 0), renderer.GetPosition(0));
        Assert.Equal(new Vector3(3, 1, 0), renderer.GetPosition(1));
    }

    [Fact]
    public void ScrollbarFreefallTakesThePlayerAndFallsOnce()
    {
        var platform = Make("freefall", "freefall");
        platform.AddComponent<ScrollbarObject>();
        Scene.Step();
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(Player));
        Assert.Same(platform.transform, Player.transform.parent);
        Assert.True(PlayerMoving.instance._alowjump);
        Assert.True(platform.GetComponent<Rigidbody2D>().freezeRotation);

        // Clearing freezeRotation here shows that the stay handler does not set it again.
        platform.GetComponent<Rigidbody2D>().freezeRotation = false;
        platform.SendMessage("OnCollisionStay2D", new Collision2D(Player));
        Assert.False(platform.GetComponent<Rigidbody2D>().freezeRotation);
        platform.SendMessage("OnCollisionExit2D", new Collision2D(Player));
        Assert.Null(Player.transform.parent);
    }

    [Fact]
    public void ScrollbarLeftRightShuttlesAndCarriesThePlayer()
    {
        var rail = Make("rail");
        Make("maxleft", parent: rail, x: -2);
        Make("maxright", parent: rail, x: 2);
        var platform = Make("platform", "ptatformleftright", rail);
        platform.AddComponent<ScrollbarObject>().speed = 4;
        Scene.Run(4.1f);
        // A player at height 13 must not set Onbarie, while one at height 1 must.
        Player.transform.position = new Vector3(platform.transform.position.x, 13, 0);
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(Player));
        Assert.False(Camerafolow.instance.Onbarie);
        Player.transform.position = new Vector3(platform.transform.position.x, 1, 0);
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(Player));
        Assert.True(Camerafolow.instance.Onbarie);
        var range = Range(Player, 2.1f);
        // The rail is 4 units wide and the speed is 4, so each leg takes about a second. In 2.1
        // seconds the rider reaches both ends while its height stays at 1.
        Assert.Equal((-2f, 2f, 1f, 1f), range);

        platform.SendMessage("OnCollisionExit2D", new Collision2D(Player));
        Assert.Null(Player.transform.parent);
        Assert.False(Camerafolow.instance.Onbarie);
    }

    [Fact]
    public void ScrollbarDownSinksAndWraps()
    {
        // Starting at -1.9, the platform must read 7.92 after 0.2 seconds, which means it has
        // wrapped to a higher position.
        var platform = Make("platform", "ptatformledown", y: -1.9f);
        platform.AddComponent<ScrollbarObject>();
        Scene.Run(0.2f);
        Assert.Equal(7.92f, platform.transform.position.y, 4);
        AssertRides(platform);
    }

    [Fact]
    public void TrampolineBouncesThePlayer()
    {
        // The volume is read from this preference during the first step.
        PlayerPrefs.SetFloat("mfx", 0.7f);
        var trampoline = Make("trampoline");
        var sound = trampoline.AddComponent<AudioSource>();
        var animator = trampoline.AddComponent<Animator>();
        trampoline.AddComponent<Trampoline>();
        Scene.Step();
        Assert.Equal(0.7f, sound.volume);
        var jump = PlayerMoving.instance.amin3D.GetComponent<Animator>();
        jump.SetBool("jump", true);
        trampoline.SendMessage("OnTriggerEnter2D", Player.GetComponent<Collider2D>());
        Assert.False(jump.GetBool("jump"));
        Assert.True(animator.GetBool("play"));
        trampoline.SendMessage("OnTriggerExit2D", Player.GetComponent<Collider2D>());
        Assert.False(animator.GetBool("play"));

        // The bounce keeps x at 3 and replaces the falling y of -1 with 18.
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, -1);
        trampoline.SendMessage("UpPlayer");
        Assert.True(sound.isPlaying);
        Assert.True(jump.GetBool("jump"));
        Assert.Equal(new Vector2(3, 18), Player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void UpDownLefRightMovesBetweenItsMarkers()
    {
        var rail = Make("rail");
        Make("up", parent: rail, y: 1);
        Make("down", parent: rail, y: -1);
        Make("left", parent: rail, x: -2);
        Make("right", parent: rail, x: 2);
        var platform = Make("platform", parent: rail);
        platform.AddComponent<UpDownLefRight>().speed = 4;
        // The run lets the platform settle into its loop before the 2.1-second sample, which must
        // cover both marker pairs.
        Scene.Run(3.1f);
        Assert.Equal((-2f, 2f, -1f, 1f), Range(platform, 2.1f));
        AssertRides(platform);
        Assert.True(PlayerMoving.instance._alowjump);
    }

    [Fact]
    public void UpdownMovesAtTwoUnitsASecond()
    {
        var rail = Make("rail");
        Make("up", parent: rail, y: 1);
        Make("down", parent: rail, y: -1);
        var platform = Make("platform", parent: rail);
        platform.AddComponent<Updown>();
        Scene.Run(2.1f);
        float y = platform.transform.position.y;
        Scene.Step();
        // Two units a second over a 0.02-second step gives 0.04 per step. Over 2.1 seconds, x
        // stays at 0 and y spans both markers.
        Assert.Equal(0.04f, System.Math.Abs(platform.transform.position.y - y), 4);
        Assert.Equal((0f, 0f, -1f, 1f), Range(platform, 2.1f));
        AssertRides(platform);
    }
}
