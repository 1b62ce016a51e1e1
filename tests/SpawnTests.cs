/*
 * Runs the play scene frame by frame and checks the wall's spawn times, potion and wall contacts,
 * and the jump and bend timing of Redeye and the StopFallow buttons. Host.Run rounds seconds to
 * whole 1/64 s frames, so every bound below is really a frame count: Run(0.45f) is 29 frames and
 * Run(0.1f) is 6.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Spawns, potions, jump and bend, on the play scene.</summary>
public class SpawnTests : Host
{
    readonly PlayScene s;

    public SpawnTests() => s = PlayScene.Load();

    /// <summary>
    /// Runs frames until an object with the tag exists or Time.time reaches 20, and returns that
    /// time. A tag that never appears therefore gives 20 or more, outside every asserted range.
    /// </summary>
    static float RunUntil(string tag)
    {
        while (Count(tag) == 0 && Time.time < 20)
            Run(Frame);
        return Time.time;
    }

    /// <summary>
    /// Exactly one object with the tag must exist, with x in [-2, 6.6] and y inside the given band.
    /// </summary>
    static void InBand(string tag, float minY, float maxY)
    {
        var p = Assert.Single(GameObject.FindGameObjectsWithTag(tag)).transform.position;
        Assert.InRange(p.x, -2, 6.6f);
        Assert.InRange(p.y, minY, maxY);
    }

    [Fact]
    public void TheWallSpawnsEnemiesThenAPotionAndABowGem()
    {
        // After 29 frames (about 0.453 s) there is no EnemyR_1, and after 6 more (about 0.547 s)
        // there is one. 90 more frames and then 6 put the first EnemyR_2 between about 1.95 s and
        // 2.05 s.
        Run(0.45f);
        Assert.Equal(0, Count("EnemyR_1"));
        Run(0.1f);
        InBand("EnemyR_1", 6.37f, 8.2f);
        Run(1.4f);
        Assert.Equal(0, Count("EnemyR_2"));
        Run(0.1f);
        InBand("EnemyR_2", 1.36f, 3.4f);
        // RunUntil carries on from the current time. The potion must come between 5 s and 9.05 s
        // and the bow gem between 8 s and 15.05 s.
        Assert.InRange(RunUntil("Potion"), 5, 9.05f);
        Assert.InRange(RunUntil("Gem_B"), 8, 15.05f);
    }

    [Fact]
    public void AnEnemyAtTheWallComesBackAndWhatHitsTheWallGoes()
    {
        // An Enemy_1 hitting the wall at frame 38 removes the EnemyR_1. The next one must not
        // exist after 93 more frames and must exist after 99.
        Run(0.6f);
        s.Wall.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.FindGameObjectWithTag("Enemy_1")));
        Run(Frame);
        Assert.Equal(0, Count("EnemyR_1"));
        Run(1.45f);
        Assert.Equal(0, Count("EnemyR_1"));
        Run(0.1f);
        Assert.Equal(1, Count("EnemyR_1"));

        // Arrows, enemy arrows and Wall-tagged objects all go on contact, whether it comes as a
        // collision or as a trigger.
        var hits = new[] { Spawn(s.Arrow), Spawn(s.EnemyArrow), Make("W", "Wall"), Spawn(s.Arrow), Spawn(s.EnemyArrow) };
        for (int i = 0; i < 3; i++)
            s.Wall.SendMessage("OnCollisionEnter2D", new Collision2D(hits[i]));
        Enter(s.Wall, hits[3]);
        Enter(s.Wall, hits[4]);
        Run(Frame);
        Assert.All(hits, h => Assert.True(h == null));
    }

    [Fact]
    public void APotionShotWhileThePlayerLivesRefillsStamina()
    {
        // While the player lives, an arrow on a potion plays the Gem sound, sets the stamina's up
        // flag and removes the potion one frame later.
        var potion = Spawn(s.Potion);
        var arrow = Spawn(s.Arrow);
        Run(Frame);
        Enter(arrow, potion);
        Assert.True(GameObject.FindGameObjectWithTag("Gem").GetComponent<AudioSource>().isPlaying);
        Assert.True(s.Handle.GetComponent<Stamina>().up);
        Run(Frame);
        Assert.True(potion == null);

        // With the player marked dead, the potion lasts through 218 frames (about 3.41 s) and is
        // gone after 6 more.
        potion = Spawn(s.Potion);
        s.Player.GetComponent<RelaseTheBody>().dead = true;
        Run(Frame);
        Enter(arrow, potion);
        Run(3.4f);
        Assert.False(potion == null);
        Run(0.1f);
        Assert.True(potion == null);
    }

    [Fact]
    public void AJumpHoldsTheHeadAndShootingAndABendPlaysAlone()
    {
        Run(Frame);
        var red = s.Redeye.GetComponent<Redeye>();
        var anim = red.anim;
        // A jump turns off red, the head's follow, the shoot button, shooting and aiming. After 35
        // frames shooting and aiming are back while Jump is still set. 26 frames later Jump ends
        // and red and follow return.
        red.Jumped();
        Assert.True(anim.GetBool("Jump") && red.Jumper);
        Assert.False(red.red || s.Head.GetComponent<HeadP_off>().fallow || red.ButtS.GetComponent<Button>().interactable);
        Assert.False(red.sh.enabled || red.af.enabled);
        Run(0.55f);
        Assert.True(red.sh.enabled && red.af.enabled && red.ButtS.GetComponent<Button>().interactable && anim.GetBool("Jump"));
        Assert.False(red.Jumper);
        Run(0.4f);
        Assert.True(red.red && s.Head.GetComponent<HeadP_off>().fallow);
        Assert.False(anim.GetBool("Jump"));

        // A bend clears itself within 51 frames (about 0.797 s).
        red.Bended();
        Assert.True(anim.GetBool("Bend"));
        Run(0.8f);
        Assert.False(anim.GetBool("Bend"));
    }

    [Theory]
    [InlineData(KeyCode.Space, "Jump", 0.9f)]
    [InlineData(KeyCode.W, "Bend", 0.75f)]
    public void AKeyInsideARunningJumpOrBendIsIgnored(KeyCode key, string motion, float length)
    {
        // The second press comes 32 frames in. The rest of the run makes 61 frames (0.953 s)
        // against a 0.9 s jump, or 51 frames (0.797 s) against a 0.75 s bend. So the flag is clear
        // only if the second press did not restart the motion.
        Run(Frame);
        Input.PressKey(key);
        Run(0.5f);
        Input.PressKey(key);
        Run(length - 0.45f);
        Assert.False(s.Redeye.GetComponent<Redeye>().anim.GetBool(motion));
    }

    [Fact]
    public void StopFallow2BringsAimingAndShootingBackOnlyWithNoJumpBendOrJPhase()
    {
        var red = s.Redeye.GetComponent<Redeye>();
        var stop = Make("Stop").AddComponent<StopFallow2>();
        var button = stop.gameObject.AddComponent<Button>();
        (stop.Red, stop.af, stop.Sh) = (red, red.af, red.sh);
        var j = stop.gameObject.AddComponent<StopFallow>();
        (j.Red, j.af, j.Sh) = (red, red.af, red.sh);
        Run(Frame);
        // EnterJ sets JumP, and Exit clears it but leaves aim and shooting off.
        j.EnterJ();
        Assert.True(j.JumP);
        j.Exit();
        Assert.False(j.JumP || red.af.CanFallow || red.sh.enabled);
        // While Benderr holds a bend, Exit and Shot keep shooting off, though SAF lets aim back.
        // After UnBenderr, a J phase keeps both off until ExitJ. Exit then restores shooting, and
        // SAF with Shot restores aim and Accelarator.
        stop.Enter();
        stop.Benderr();
        stop.SAF();
        stop.Exit();
        stop.Shot();
        Assert.True(red.af.CanFallow);
        Assert.False(red.sh.enabled || red.sh.Accelarator);
        stop.UnBenderr();
        stop.EnterJ();
        stop.SAF();
        Assert.False(red.af.CanFallow || red.sh.enabled);
        stop.ExitJ();
        stop.Exit();
        Assert.True(red.sh.enabled);
        Assert.False(red.af.CanFallow);
        stop.SAF();
        stop.Shot();
        Assert.True(red.af.CanFallow && red.sh.Accelarator);

        // SEnter turns the button off. It is still off after 29 frames and on again after 35.
        stop.SEnter();
        Run(0.45f);
        Assert.False(button.interactable);
        Run(0.1f);
        Assert.True(button.interactable);
    }
}
