/*
 * xUnit tests that load the play scene once per test, move the stub clock with Run, and drive the
 * bow through the Input stub's pointer, key, mouse and touch calls. They then check the arrows
 * spawned by tag, the bow, arm and head angles, and the flags left on the components. Because
 * Input.PressKey and a mouse press count only on the frame after the call, most tests run one
 * frame before they assert.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Aiming, the swipe shot, stamina and multi bows, on the play scene.</summary>
public class BowTests : Host
{
    readonly PlayScene s;

    /// <summary>
    /// Each xUnit test gets a fresh instance, so the scene is loaded anew for every test.
    /// </summary>
    public BowTests() => s = PlayScene.Load();

    [Fact]
    public void LeftSwipeFiresOneArrowFromTheBowTowardTheRelease()
    {
        // One frame first, so the scene's objects have run a frame before the swipe.
        Run(Frame);
        Swipe(0, -2);

        var arrow = Assert.Single(GameObject.FindGameObjectsWithTag("Arrow"));
        // Strings are compared, so the position must match to the two decimals Vector3.ToString
        // prints.
        Assert.Equal(new Vector3(-5.5f, 0.5f, 0).ToString(), arrow.transform.position.ToString());
        // Release (-2, 0) − bow (-5.5, 0.5) = (3.5, -0.5), × Force 5 × swipe length 2.
        var velocity = arrow.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(35, velocity.x, 3);
        Assert.Equal(-5, velocity.y, 3);
        // The arrow points along its velocity (3.5, -0.5), which is about -8.13°.
        Assert.Equal(Mathf.Atan2(-0.5f, 3.5f) * Mathf.Rad2Deg, Angle(arrow), 2);
        var mod = s.Bow.GetComponent<ModShot>();
        Assert.True(s.Bow.GetComponent<Shooting>().shot);
        Assert.False(mod.stop || mod.stamina);

        // Half a second later the shot flag is clear again and ModShot's stop and stamina flags
        // are both set.
        Run(0.5f);
        Assert.True(mod.stop && mod.stamina);
        Assert.False(s.Bow.GetComponent<Shooting>().shot);
    }

    [Fact]
    public void BowArmAndHeadFollowThePointer()
    {
        Input.SetPointer(Screen(-5.5f, 3));
        Run(Frame);
        // A pointer straight above the bow at (-5.5, 0.5) gives 90°.
        Assert.Equal(90, Angle(s.Bow), 2);
        Input.SetPointer(Screen(-9, 0.5f));
        Run(Frame);
        // A pointer level with the bow and to its left gives a half turn, which may come back as
        // 180 or -180, hence Math.Abs.
        Assert.Equal(180, Math.Abs(Angle(s.Bow)), 2);
        Assert.Equal(180, Math.Abs(Angle(s.Arm)), 2);
        // The head uses the pointer's height alone: 1080 px above it gives 45°.
        Input.SetPointer(Screen(-6, 1.5f) + new Vector3(-500, 1080, 0));
        Run(Frame);
        Assert.Equal(45, Angle(s.Head), 2);
    }

    [Fact]
    public void AimConStopsAimingAndBringsItBackOnlyOnARedEye()
    {
        Run(Frame);
        var af = s.Bow.GetComponent<AF>();
        var aim = s.AimCon.GetComponent<AimCon>();
        // AimOff clears AF.aimcon and sets AimCon.cs, and the bow then ignores the pointer.
        aim.AimOff();
        Assert.True(!af.aimcon && aim.cs);
        var before = Angle(s.Bow);
        Input.SetPointer(Screen(-5.5f, 3));
        Run(Frame);
        Assert.Equal(before, Angle(s.Bow));
        // Without a red eye, AimOn only clears cs. aimcon comes back only once Redeye.red is set,
        // and aimcon2.AimOn does the same.
        aim.AimOn();
        Assert.True(!af.aimcon && !aim.cs);
        s.Redeye.GetComponent<Redeye>().red = true;
        aim.AimOn();
        Assert.True(af.aimcon);
        af.aimcon = false;
        s.AimCon.AddComponent<aimcon2>().af = s.Bow;
        s.AimCon.GetComponent<aimcon2>().AimOn();
        Assert.True(af.aimcon);
        aim.JTOFF();
        Run(Frame);
        Assert.Equal(before, Angle(s.Bow));
        // After JTON the bow turns at once to the pointer set earlier, straight above it.
        aim.JTON();
        Run(Frame);
        Assert.Equal(90, Angle(s.Bow), 2);
    }

    [Fact]
    public void SpaceHoldsTheBowForHalfASecond()
    {
        Run(Frame);
        // The press is read on the next frame, which starts the hold.
        Input.PressKey(KeyCode.Space);
        Run(Frame);
        var before = Angle(s.Bow);
        Input.SetPointer(Screen(-5.5f, 3));
        // The aim still holds at 0.45 s and is back by 0.55 s.
        Run(0.45f);
        Assert.Equal(before, Angle(s.Bow));
        Run(0.1f);
        Assert.Equal(90, Angle(s.Bow), 2);
    }

    [Fact]
    public void ShotAnimationFollowsTheShot()
    {
        Run(Frame);
        Swipe(0, -2);
        Run(Frame);
        Assert.True(s.Arm.GetComponent<Animator>().GetBool("Shot"));
        Assert.True(s.Bow.GetComponent<Animator>().GetBool("Shot"));
        Run(0.5f);
        Assert.False(s.Arm.GetComponent<Animator>().GetBool("Shot"));
        Assert.False(s.Bow.GetComponent<Animator>().GetBool("Shot"));
    }

    [Theory]
    [InlineData("right")]
    [InlineData("again")]
    [InlineData("TBR")]
    [InlineData("Dts")]
    [InlineData("AimOff")]
    [InlineData("tired")]
    public void NoArrowWhileAGateIsClosed(string gate)
    {
        // Each case closes one gate before the swipe. "right" swipes the wrong way, "again" fires
        // once and then swipes a second time, and "tired" leaves only 0.1 stamina. "again" expects
        // one arrow, all the others none.
        Run(Frame);
        var aim = s.AimCon.GetComponent<AimCon>();
        if (gate == "again")
            Swipe(0, -2);
        if (gate == "TBR")
            aim.TBR();
        if (gate == "Dts")
            s.Bow.GetComponent<ModShot>().Dts();
        if (gate == "AimOff")
            aim.AimOff();
        if (gate == "tired")
            s.Handle.GetComponent<Stamina>().CurrentS = 0.1f;
        Run(Frame);
        Swipe(0, gate == "right" ? 2 : -2);
        Assert.Equal(gate == "again" ? 1 : 0, Count("Arrow"));
    }

    [Fact]
    public void ATouchSwipeShootsAsTheMouseDoes()
    {
        Run(Frame);
        foreach (var (x, phase) in new[] { (0f, TouchPhase.Began), (-2f, TouchPhase.Ended) })
        {
            // A single touch also stands in for the mouse position, so Began then Ended fires like
            // a press and release.
            Input.SetTouches(new Touch { position = Screen(x, 0), phase = phase });
            Run(Frame);
        }
        Assert.Equal("(35.00, -5.00)", Assert.Single(GameObject.FindGameObjectsWithTag("Arrow")).GetComponent<Rigidbody2D>().velocity.ToString());
    }

    [Fact]
    public void ShootingPlaysTheArrowSoundOnceWhileTouchBAllowsAndTheBowIsDrawn()
    {
        var touch = s.TouchB.GetComponent<TouchB>();
        var shooting = s.Bow.GetComponent<Shooting>();
        var sound = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();
        // While NP2 is touched, a swipe with Accelarator set gives neither a shot nor a sound.
        touch.NP2.Touched();
        shooting.Accelarator = true;
        Swipe(0, -2);
        Run(0.5f);
        Assert.False(touch.Shot || sound.isPlaying);
        touch.NP2.UnTouched();
        Run(2 * Frame);
        Assert.True(touch.Shot);
        Assert.False(sound.isPlaying);
        Swipe(0, -2);
        // Stopping the sound and running a frame checks that Shooting does not start it again.
        Assert.True(sound.isPlaying);
        sound.Stop();
        Run(Frame);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void StaminaDrainsAFrameAfterAShotAndRegainsToItsCap()
    {
        var stamina = s.Handle.GetComponent<Stamina>();
        Run(Frame);
        Swipe(0, -2);
        // The shot takes 0.01 at once. The next frame adds Frame / 5, which is 0.2 a second, and
        // takes another 0.01.
        Assert.Equal(0.99f, stamina.CurrentS, 4);
        Run(Frame);
        Assert.Equal(0.99f + Frame / 5 - 0.01f, stamina.CurrentS, 4);
        Run(0.5f);
        var rested = stamina.CurrentS;
        Run(Frame);
        Assert.Equal(rested + Frame / 5, stamina.CurrentS, 4);
        Assert.True(stamina.transform.localScale.x < 1);
        Run(5);
        Assert.Equal(1, stamina.CurrentS);
        Assert.Equal(1, stamina.transform.localScale.x);

        // With d = 1 and up set, after 0.5 s plus a frame up is cleared and CurrentS is between
        // 2.1 and 2.2.
        stamina.d = 1;
        stamina.CurrentS = 0;
        stamina.up = true;
        Run(0.5f + Frame);
        Assert.False(stamina.up);
        Assert.InRange(stamina.CurrentS, 0.5f * (4 + 0.2f), 2.2f);

        // Once the player is dead, the stamina bar's object is turned off.
        s.Player.GetComponent<RelaseTheBody>().dead = true;
        Run(Frame);
        Assert.False(s.Handle.activeSelf);
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("A", 1.5f)]
    [InlineData("B", 2)]
    [InlineData("C", 2.5f)]
    [InlineData("D", 2.82f)]
    public void EachLevelStartsAtItsCapAndRegainsToIt(string level, float cap)
    {
        // A level key set to 1 raises the cap. No key gives 1.
        if (level != "")
            PlayerPrefs.SetInt(level, 1);
        var stamina = s.Handle.GetComponent<Stamina>();
        Run(Frame);
        Assert.Equal(cap, stamina.CurrentS);
        stamina.CurrentS = 0.5f;
        // 12 s covers the longest climb, from 0.5 to 2.82, which is 11.6 s at the 0.2 a second
        // seen above.
        Run(12);
        Assert.Equal(cap, stamina.CurrentS);
    }

    [Fact]
    public void AShotGemTurnsTheExtraBowsOnFor4_5Seconds()
    {
        Run(Frame);
        var gem = Spawn(s.Gem, 2, 2);
        var arrow = Spawn(s.Arrow, 2, 2);
        Run(Frame);
        // The gem reacts at once, setting Wall_C.d and playing its sound, and is gone a frame
        // later.
        Enter(arrow, gem);
        Assert.True(s.Wall.GetComponent<Wall_C>().d);
        Assert.True(GameObject.FindGameObjectWithTag("Gem").GetComponent<AudioSource>().isPlaying);
        Run(Frame);
        Assert.True(gem == null);
        var extra = s.MultiBows.GetComponent<MultiBows>().MBows;
        Assert.All(extra, b => Assert.True(b.GetComponent<ModShot>().enabled));
        // The extra bows' ModShot stays on at 4.45 s and is off by 4.55 s.
        Run(4.45f);
        Assert.All(extra, b => Assert.True(b.GetComponent<ModShot>().enabled));
        Run(0.1f);
        Assert.All(extra, b => Assert.False(b.GetComponent<ModShot>().enabled));
        // A gem shot again within 4.5 s gets its own 4.5 s.
        gem = Spawn(s.Gem, 2, 2);
        arrow = Spawn(s.Arrow, 2, 2);
        Run(Frame);
        Enter(arrow, gem);
        Run(4.4f);
        Assert.All(extra, b => Assert.True(b.GetComponent<ModShot>().enabled));
    }

    [Fact]
    public void AGemGoesAfter3_5SecondsAndTakesNoArrowAfterDeath()
    {
        Run(Frame);
        var wall = s.Wall.GetComponent<Wall_C>();
        // With Wall_C disabled, nothing but the gem's own timer can set d here.
        wall.enabled = false;
        var gem = Spawn(s.Gem, 2, 2);
        // The gem is still present at 3.45 s and has gone, with d set, by 3.55 s.
        Run(3.45f);
        Assert.False(gem == null || wall.d);
        Run(0.1f);
        Assert.True(gem == null && wall.d);

        // With the player dead, an arrow in the gem neither destroys it nor grants MultiTaken.
        s.Player.GetComponent<RelaseTheBody>().dead = true;
        gem = Spawn(s.Gem, 2, 2);
        var arrow = Spawn(s.Arrow, 2, 2);
        Run(Frame);
        Enter(arrow, gem);
        Run(Frame);
        Assert.False(gem == null || s.MultiBows.GetComponent<MultiBows>().MultiTaken);
    }
}
