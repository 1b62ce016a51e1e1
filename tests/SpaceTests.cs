/*
 * Loads the play scene and wires the space scripts onto its player, head, wall and arrow prefabs.
 * The play Handle is switched off and replaced by a Handle-tagged S_Stamina. A space body carries
 * S_Shooting and S_AF, and S_Redeye, SpaceHell and an S_StopF2 button sit beside it. The
 * constructor redoes this wiring for each test. Every test runs one frame before acting, after
 * which the body, wall and head are expected to report space.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The space scene, the play scene's player with the space scripts in place of the play ones.</summary>
public class SpaceTests : Host
{
    readonly PlayScene s;
    readonly S_Redeye red;
    readonly S_StopF2 stop;
    readonly S_Stamina stamina;

    public SpaceTests()
    {
        s = PlayScene.Load();
        s.Handle.SetActive(false);
        stamina = Add<S_Stamina>("Handle");
        var body = Make("Space body");
        body.AddComponent<Animator>();
        var fire = Make("Fire", parent: body);
        var sh = fire.AddComponent<S_Shooting>();
        (sh.Arrow, sh.fire, sh.refe) = (s.Arrow, fire, Make("Refe", parent: body));
        // fire stays at the body's origin and refe sits at (1, 0.5), so the arrow's direction is
        // that offset.
        sh.refe.transform.position = new Vector3(1, 0.5f, 0);
        (stamina.Body, stamina.Shot) = (s.Player.GetComponent<RelaseTheBody>(), sh);
        red = Make("Redeye").AddComponent<S_Redeye>();
        (red.JumpB, red.BendB, red.ButtS) = (Add<Button>().gameObject, Add<Button>().gameObject, Add<Button>().gameObject);
        (red.sh, red.af, red.Head, red.anim) = (sh, body.AddComponent<S_AF>(), s.Head, s.Player.GetComponent<Animator>());
        (red.RB, red.WC) = (s.Player.GetComponent<RelaseTheBody>(), s.Wall.GetComponent<Wall_C>());
        Make("Hell").AddComponent<SpaceHell>().HO = s.Head.GetComponent<HeadP_off>();
        s.Head.GetComponent<HeadP_off>().saf = red.af;
        stop = Add<Button>().gameObject.AddComponent<S_StopF2>();
        (stop.Red, stop.af, stop.Sh) = (red, red.af, sh);
    }

    [Fact]
    public void TheSpaceSceneShootsByButtonAndItsDeadPlayerGoes()
    {
        Run(Frame);
        Assert.True(red.RB.space && red.WC.space && s.Head.GetComponent<HeadP_off>().onspace);
        stop.Shot();
        Run(Frame);
        var arrow = Assert.Single(GameObject.FindGameObjectsWithTag("Arrow"));
        // (refe − fire) × Arrow_Speed 2.
        Assert.Equal("(2.00, 1.00)", arrow.GetComponent<Rigidbody2D>().velocity.ToString());
        Assert.True(GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>().isPlaying);
        Run(Frame);
        Assert.True(red.af.GetComponent<Animator>().GetBool("Shot"));
        // One shot leaves stamina at 0.99, checked to four places. An immediate second Shot still
        // leaves a single arrow.
        Assert.Equal(0.99f, stamina.CurrentS, 4);
        stop.Shot();
        Run(Frame);
        Assert.Equal(1, Count("Arrow"));

        // An arrow reaching a space potion sets the stamina's up flag.
        var potion = Make("Potion").AddComponent<SS_Potion>();
        var hit = Spawn(s.Arrow);
        Run(Frame);
        Enter(hit, potion.gameObject);
        Assert.True(stamina.up);

        // An enemy arrow on the player removes it within 262 frames (4.1 s), and with no player no
        // bow gem appears in the next 12 s.
        var enemyArrow = Spawn(s.EnemyArrow);
        Run(Frame);
        Enter(enemyArrow, GameObject.FindGameObjectWithTag("Player"));
        Run(4.1f);
        Assert.True(s.Player == null);
        Run(12);
        Assert.Equal(0, Count("Gem_B"));
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0.1f)]
    public void NoArrowWhileEStaminaOrWithLowStamina(bool eStamina, float current)
    {
        Run(Frame);
        (red.sh.EStamina, stamina.CurrentS) = (eStamina, current);
        stop.Shot();
        Run(Frame);
        Assert.Equal(0, Count("Arrow"));
    }

    [Fact]
    public void JumpAndBendAndTheStopButtonsHoldAimingAndShooting()
    {
        Run(Frame);
        // Jump and bend set both animator flags and turn off aiming, shooting, the shoot button
        // and the head's follow. An immediate S_StopF Exit keeps shooting off, and after 35 frames
        // (about 0.547 s) all of them are back.
        red.Jumped();
        red.Bended();
        Assert.True(red.anim.GetBool("Jump") && red.anim.GetBool("Bend") && red.Jumper);
        Assert.False(red.sh.enabled || red.af.enabled || red.ButtS.GetComponent<Button>().interactable || s.Head.GetComponent<HeadP_off>().fallow);
        var exit = stop.gameObject.AddComponent<S_StopF>();
        (exit.Red, exit.Af, exit.Sh) = (red, red.af, red.sh);
        exit.Exit();
        Assert.False(red.sh.enabled);
        Run(0.55f);
        Assert.True(red.sh.enabled && red.af.enabled && red.ButtS.GetComponent<Button>().interactable);
        // With no jump running, Enter turns aim and shooting off and Exit turns shooting on at
        // once. 26 frames later both motions are over and the head follows again.
        exit.Enter();
        Assert.False(red.af.CanFallow || red.sh.enabled);
        exit.Exit();
        Assert.True(red.sh.enabled);
        Run(0.4f);
        Assert.False(red.anim.GetBool("Jump") || red.anim.GetBool("Bend"));
        Assert.True(s.Head.GetComponent<HeadP_off>().fallow);
    }

    [Fact]
    public void TheHeadFollowsOnlyWhileTheSpaceBodyDoesAndWearsTheHelmetItsHelmetsPicks()
    {
        Run(Frame);
        // With CanFallow off, a pointer move leaves the head's angle unchanged. Once it is on, the
        // head turns to 45 degrees within two decimals.
        red.af.CanFallow = false;
        var before = Angle(s.Head);
        Input.SetPointer(Screen(-6, 1.5f) + new Vector3(0, 1080, 0));
        Run(Frame);
        Assert.Equal(before, Angle(s.Head));
        red.af.CanFallow = true;
        Run(Frame);
        Assert.Equal(45, Angle(s.Head), 2);

        var head = s.Head.AddComponent<S_HeadPoff>();
        head.af = s.Bow.GetComponent<AF>();
        head.helmet = Make("Helmets").AddComponent<Helmets>();
        head.helmet.enabled = false;
        // With the Helmets' hc at 1, S_HeadPoff is expected to show the third helmet alone.
        head.helmet.hc = 1;
        (head.Helmet_1, head.Helmet_2, head.Helmet_3) = (Make(), Make(), Make());
        Run(Frame);
        Assert.False(head.Helmet_1.activeSelf || head.Helmet_2.activeSelf);
        Assert.True(head.Helmet_3.activeSelf);
    }
}
