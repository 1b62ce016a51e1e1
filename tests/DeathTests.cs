using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The player's death, restart and ads, on the play scene and the ad plugin stand-in.</summary>
public class DeathTests : Host
{
    readonly PlayScene s;
    /// <summary>
    /// Shared by every handler hooked through CountOpened in one test, so counts from different ad
    /// types add up.
    /// </summary>
    int opened;

    public DeathTests() => s = PlayScene.Load();

    /// <summary>
    /// The first object tagged Player is used as the torso.
    /// </summary>
    GameObject Torso => GameObject.FindGameObjectsWithTag("Player")[0];

    /// <summary>Counts the ads opened on one of the plugin's handlers.</summary>
    void CountOpened(ref AdmobEventHandler handler) => handler += (e, m) => opened += e == AdmobEvent.onAdOpened ? 1 : 0;

    /// <summary>
    /// One frame lets the new arrow run a frame before the collision is sent.
    /// </summary>
    GameObject EnemyArrowIn(GameObject target)
    {
        var arrow = Spawn(s.EnemyArrow);
        Run(Frame);
        Enter(arrow, target);
        return arrow;
    }

    [Fact]
    public void AnEnemyArrowInAPlayerPieceKillsThePlayer()
    {
        PlayerPrefs.SetInt("BH1", 1);
        PlayerPrefs.SetInt("HA", 1);
        PlayerPrefs.SetInt("HELM", 1);
        // The interstitial opened at the end of the death is counted here.
        CountOpened(ref Admob.Instance().interstitialEventHandler);
        var body = s.Player.GetComponent<RelaseTheBody>();
        var arrow = EnemyArrowIn(Torso);
        // On the hit itself, the torso's hinge lets go and the arrow pins itself to the torso's
        // body.
        Assert.False(Torso.GetComponent<HingeJoint2D>().enabled);
        Assert.True(arrow.GetComponent<E_Arrow>().PartC_Blood.activeSelf && arrow.GetComponent<FixedJoint2D>().enabled);
        Assert.True(arrow.GetComponent<FixedJoint2D>().connectedBody == Torso.GetComponent<Rigidbody2D>());
        Assert.True(GameObject.FindGameObjectWithTag("S_Kill").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.FindGameObjectWithTag("S_Death").GetComponent<AudioSource>().isPlaying);

        // One frame on, the bow is hidden and the death buttons appear. MultiTaken is then set to
        // check that the next frame clears it.
        Run(Frame);
        Assert.False(s.Bow.activeSelf || body.anim.enabled);
        Assert.True(body.BT1.activeSelf && body.BT2.activeSelf && body.Pbg.activeSelf);
        s.MultiBows.GetComponent<MultiBows>().MultiTaken = true;
        Run(Frame);
        Assert.True(body.dead && Torso.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic && !Torso.GetComponent<Collider2D>().isTrigger);
        Assert.False(s.Bow.GetComponent<SpriteRenderer>().enabled);
        var ap = GameObject.FindGameObjectWithTag("AP");
        Assert.True(ap.GetComponent<SpriteRenderer>().enabled && ap.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic);
        Assert.False(s.Head.GetComponent<HeadP_off>().fallow || s.Arm.GetComponent<FallowH>().enabled || s.MultiBows.GetComponent<MultiBows>().MultiTaken);
        Assert.True(s.OpenD.activeSelf);
        Assert.False(body.Pause.activeSelf || body.Up.activeSelf || body.Down.activeSelf || s.TouchB.activeSelf);
        var helmet = s.Head.GetComponent<HeadP_off>().Helmet_1.GetComponent<Helmet_Behe>();
        // The helmet is reparented to the player, comes off the head and gets an upward push.
        Assert.True(!helmet.Onhead && helmet.transform.parent == s.Player.transform && helmet.GetComponent<Rigidbody2D>().velocity.y > 0);

        // At 3.9 s the game still runs. By 4.1 s time is stopped and exactly one interstitial has
        // opened.
        Run(3.9f);
        Assert.False(body.Area.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run(0.2f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, opened);
    }

    [Theory]
    [InlineData("Helmet")]
    [InlineData("P_Wall")]
    [InlineData("L_Wall")]
    [InlineData("Arrow")]
    public void AnEnemyArrowThatGlancedOffKillsNobody(string tag)
    {
        // An enemy arrow that meets one of these tags turns solid and takes the Wall tag, so its
        // later entry into the torso kills nothing. Only L_Wall destroys it within 0.55 s.
        var arrow = EnemyArrowIn(Make(tag, tag));
        Assert.True(arrow.tag == "Wall" && !arrow.GetComponent<Collider2D>().isTrigger);
        Enter(arrow, Torso);
        Run(0.55f);
        Assert.True(Torso.GetComponent<HingeJoint2D>().enabled);
        Assert.False(s.Player.GetComponent<RelaseTheBody>().dead);
        Assert.Equal(tag == "L_Wall", arrow == null);
    }

    [Fact]
    public void PlayerPartsReactToEnemyArrowsOnly()
    {
        var arteries = new[] { Add<ParticleSystem>("Artery_P"), Add<ParticleSystem>("Artery_P") };
        var part = Make("Part");
        part.AddComponent<Art_P>();
        var black = part.AddComponent<Black_DP>();
        (black.Black_Death_1, black.Black_Death_2) = (Make(active: false), Make(active: false));
        Run(Frame);
        // The arrow tag En_Ar_2 is ignored. Only En_Ar sets off the black death objects and the
        // first artery.
        Enter(Make("Other arrow", "En_Ar_2"), part);
        Assert.False(black.Black_Death_1.activeSelf || arteries[0].isPlaying);
        Enter(Make("Arrow", "En_Ar"), part);
        Assert.True(black.Black_Death_1.activeSelf && black.Black_Death_2.activeSelf && arteries[0].isPlaying);
        // Stopping the first artery by hand shows that it is played again after about 1.5 s. The
        // second artery starts by 0.55 s.
        arteries[0].Stop();
        Run(0.55f);
        Assert.True(arteries[1].isPlaying && !arteries[0].isPlaying);
        Run(1);
        Assert.True(arteries[0].isPlaying);
    }

    [Fact]
    public void InSpaceTheDeadPlayerGoesAndKeepsTheMultiBows()
    {
        // In space the dead player object is destroyed between 3.9 and 4.1 s, and MultiTaken is
        // not cleared.
        s.Player.GetComponent<RelaseTheBody>().space = true;
        EnemyArrowIn(Torso);
        s.MultiBows.GetComponent<MultiBows>().MultiTaken = true;
        Run(2 * Frame);
        Assert.True(s.MultiBows.GetComponent<MultiBows>().MultiTaken);
        Run(3.9f);
        Assert.False(s.Player == null);
        Run(0.2f);
        Assert.True(s.Player == null);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 3)]
    public void RReloadsTheSceneKeepingAdmobAndKeepGD(bool space, int index)
    {
        if (space)
            Add<S_Res>();
        else
            Add<Restart>();
        var keep = Add<Keep_GD>();
        Run(Frame);
        // A stopped clock, as after a death, must be reset to 1 by the reload.
        Time.timeScale = 0;
        Input.PressKey(KeyCode.R);
        Run(Frame);
        // Restart loads scene 1 and S_Res loads scene 3. Scene objects are destroyed, but Keep_GD
        // and the Admob object survive.
        Assert.Equal(index, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        Assert.True(s.Bow == null && s.Wall == null);
        Assert.False(keep == null || GameObject.FindGameObjectWithTag("Admob") == null);
    }

    [Fact]
    public void AdmobdemoRunsTheBannerTheRewardedVideoAndTheInterstitial()
    {
        var ad = Admob.Instance();
        var banners = 0;
        ad.bannerEventHandler += (e, m) => banners++;
        Add<BannerC>();
        // Three frames let BannerC set the ids and show one default banner, raising one banner
        // event.
        Run(3 * Frame);
        Assert.Equal(("ca-app-pub-0000000000000000~0000000000", "ca-app-pub-0000000000000000/0000000002"), (ad.appId, ad.interstitialId));
        Assert.Equal(new[] { "defaultBanner" }, ad.banners);
        Assert.Equal(1, banners);
        Add<DestBC>();
        Run(Frame);
        Assert.Empty(ad.banners);

        CountOpened(ref ad.rewardedVideoEventHandler);
        var gold = GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>();
        // A rewarded video takes Gold from 150 to 300 and leaves the video not ready.
        gold.Gold = 150;
        s.Player.GetComponent<RelaseTheBody>().ShowVideo();
        Assert.Equal((300, 1), (gold.Gold, opened));
        Assert.False(ad.isRewardedVideoReady());
        // While the video is not ready, a second call neither pays nor opens. It leaves the video
        // ready again.
        s.Player.GetComponent<RelaseTheBody>().ShowVideo();
        Assert.Equal((300, 1), (gold.Gold, opened));
        Assert.True(ad.isRewardedVideoReady());

        CountOpened(ref ad.interstitialEventHandler);
        // LoadVideo opens the interstitial, bringing the shared count to 2, and it is no longer
        // ready afterwards.
        GameObject.FindGameObjectWithTag("Admob").GetComponent<admobdemo>().LoadVideo();
        Assert.Equal(2, opened);
        Assert.False(ad.isInterstitialReady());
    }
}
