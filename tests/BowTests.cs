using UnityEngine;
using Xunit;

/// <summary>Jobs 1–4: aiming, the swipe shot, stamina and multi bows, on the play scene.</summary>
public class BowTests : Host
{
    readonly PlayScene s;

    public BowTests() => s = PlayScene.Load();

    [Fact]
    public void Job2_LeftSwipeFiresOneArrowFromTheBowTowardTheRelease()
    {
        Run(Frame);
        Swipe(0, -2);

        var arrow = Assert.Single(GameObject.FindGameObjectsWithTag("Arrow"));
        Assert.Equal(new Vector3(-5.5f, 0.5f, 0).ToString(), arrow.transform.position.ToString());
        // Release (-2, 0) − bow (-5.5, 0.5) = (3.5, -0.5), × Force 5 × swipe length 2.
        var velocity = arrow.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(35, velocity.x, 3);
        Assert.Equal(-5, velocity.y, 3);
        Assert.Equal(Mathf.Atan2(-0.5f, 3.5f) * Mathf.Rad2Deg, Angle(arrow), 2);
        var mod = s.Bow.GetComponent<ModShot>();
        Assert.True(s.Bow.GetComponent<Shooting>().shot);
        Assert.False(mod.stop || mod.stamina);

        Run(0.5f);
        Assert.True(mod.stop && mod.stamina);
        Assert.False(s.Bow.GetComponent<Shooting>().shot);
    }
}
