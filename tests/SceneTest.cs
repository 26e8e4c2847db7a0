using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new copy of the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scene.Clear();
        Program.Build();
    }

    protected static GameObject Player => PlayerMoving.instance.gameObject;

    protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        var obj = new GameObject(name) { tag = tag };
        if (parent != null) obj.transform.parent = parent.transform;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>A player hitting the platform from below is pushed down; one landing on it rides until it leaves.</summary>
    protected static void AssertRides(GameObject platform)
    {
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 5);
        Player.transform.position = platform.transform.position + new Vector3(0, 0.4f, 0);
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(Player));
        Assert.Null(Player.transform.parent);
        Assert.Equal(new Vector2(3, -2), Player.GetComponent<Rigidbody2D>().velocity);

        Player.transform.position = platform.transform.position + new Vector3(0, 0.6f, 0);
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(Player));
        Assert.Same(platform.transform, Player.transform.parent);
        platform.SendMessage("OnCollisionExit2D", new Collision2D(Player));
        Assert.Null(Player.transform.parent);
    }
}
