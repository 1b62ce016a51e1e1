/*
 * Drives the menu scripts through the shared engine. Each test builds labelled objects, seeds
 * PlayerPrefs, runs frames, then reads back the Text labels, the prefs and which hidden marker
 * objects were switched on. Prefs are the only state here that ToPlayScene keeps, so the shop
 * tests save a purchase or a choice in the menu. They then build the play scene's reader for it
 * and check what it shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Score, gold, the three shops, sound and music, with what PlayerPrefs carries into the play scene.</summary>
public class MenuTests : Host
{
    /// <summary>
    /// Name and tag are both the tag string. The Text goes on first, so it is already on the object
    /// when the label component is added.
    /// </summary>
    static T Label<T>(string tag) where T : Component, new()
    {
        var g = Make(tag, tag);
        g.AddComponent<Text>();
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Reads what a label component wrote into the Text on its own object.
    /// </summary>
    static string Text(Component c) => c.GetComponent<Text>().text;

    /// <summary>
    /// All n objects start inactive, so their activeSelf tells which ones a script switched on.
    /// </summary>
    static GameObject[] Hidden(int n) => Enumerable.Range(0, n).Select(i => Make(active: false)).ToArray();

    /// <summary>
    /// The starting total is saved under AllGold before the Gold_C exists.
    /// </summary>
    static Gold_C Gold(int saved)
    {
        PlayerPrefs.SetInt("AllGold", saved);
        return Label<Gold_C>("Amount");
    }

    /// <summary>Leaves the menu for the play scene, as far as the engine goes: the menu's objects go, the prefs stay.</summary>
    static void ToPlayScene()
    {
        SceneManager.LoadScene(1);
        Run(Frame);
    }

    [Fact]
    public void ScoreBestAndTheirCopies()
    {
        // Best starts at 12. A score of 5 leaves the best label at 12, and a score of 15 raises
        // both it and the saved Best to 15. Copy follows the score and Last reads the best label's
        // object, so the four labels pair up as score, best, score, best.
        PlayerPrefs.SetInt("Best", 12);
        var score = Label<Counter>("Score");
        var best = Label<BestScore>("Best");
        best.ScoreC = score;
        var copy = Label<ScoreCopy>("Copy");
        var last = Label<Last_S>("Last");
        last.Gold = best.gameObject;
        score.Death = 5;
        Run(2 * Frame);
        Assert.Equal(new[] { "5", "12", "5", "12" }, new[] { Text(score), Text(best), Text(copy), Text(last) });
        score.Death = 15;
        Run(2 * Frame);
        Assert.Equal(new[] { "15", "15", "15", "15" }, new[] { Text(score), Text(best), Text(copy), Text(last) });
        Assert.Equal(15, PlayerPrefs.GetInt("Best"));
    }

    [Fact]
    public void TheAmountLabelShowsTheSessionAndGoldTheSavedTotal()
    {
        // Starts from a saved 100. Adding 30 in the session is expected to show 60 on the Amount
        // label while AllGold goes to 130. A second Gold_C, tagged Gold, then shows that 130.
        var amount = Gold(100);
        Run(Frame);
        amount.Gold = 30;
        amount.Addgold();
        Run(Frame);
        Assert.Equal(("60", 130), (Text(amount), PlayerPrefs.GetInt("AllGold")));
        var total = Label<Gold_C>("Gold");
        Run(Frame);
        Assert.Equal("130", Text(total));
    }

    [Fact]
    public void RisegoldPaysOnlyAfterThreePresses()
    {
        // Two presses and a payout leave the 7 untouched. After the third press, Give_Gold adds
        // 100000, for 100007.
        PlayerPrefs.SetInt("AllGold", 7);
        var rise = Make("Rise").AddComponent<risegold>();
        rise.goldb = rise.gameObject;
        Run(Frame);
        rise.Riseche();
        rise.Riseche();
        Run(Frame);
        rise.Give_Gold();
        Run(Frame);
        Assert.Equal(7, PlayerPrefs.GetInt("AllGold"));
        rise.Riseche();
        Run(Frame);
        rise.Give_Gold();
        Run(Frame);
        Assert.Equal(100007, PlayerPrefs.GetInt("AllGold"));
    }

    [Fact]
    public void TheTailShopSellsATailOnceAndTheEquippedOneShowsInPlay()
    {
        // With 3000 gold the first Tail_1 spends 2500 and leaves 500. The second press charges
        // nothing once T1A is 1, and Tail_4 is refused at 500. So of the eight markers only
        // T1_Paid and Equip_T1 come on.
        var gold = Gold(3000);
        var shop = Make("Shop").AddComponent<Shop>();
        shop.Gold = gold;
        var m = Hidden(8);
        (shop.T1_Paid, shop.T2_Paid, shop.T3_Paid, shop.T4_Paid, shop.Equip_T1, shop.Equip_T2, shop.Equip_T3, shop.Equip_T4) = (m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7]);
        Run(Frame);
        shop.Tail_1();
        shop.Tail_1();
        shop.Tail_4();
        Run(Frame);
        Assert.Equal((500, 1, 0), (PlayerPrefs.GetInt("AllGold"), PlayerPrefs.GetInt("T1A"), PlayerPrefs.GetInt("T4A")));
        Assert.Equal(new[] { true, false, false, false, true, false, false, false }, m.Select(g => g.activeSelf));

        // Equipping the first tail and then the second leaves only Tail_E2 at 1.
        var (b1, b2, b3, b4) = Tails();
        Run(Frame);
        b1.Equip_C();
        b2.Equip_C();
        Run(Frame);
        Assert.Equal(new[] { 0, 1, 0, 0 }, new[] { "Tail_E1", "Tail_E2", "Tail_E3", "Tail_E4" }.Select(PlayerPrefs.GetInt));

        // After the load, Select_Tail reads the saved Tail_E2 and is expected to show T2 alone and
        // hide Default.
        ToPlayScene();
        var select = Make("Tail").AddComponent<Select_Tail>();
        (select.B1, select.B2, select.B3, select.B4) = Tails();
        var t = Hidden(4);
        (select.T1, select.T2, select.T3, select.T4, select.Default) = (t[0], t[1], t[2], t[3], Make("Default"));
        Run(Frame);
        Assert.Equal(new[] { false, true, false, false, false }, t.Append(select.Default).Select(g => g.activeSelf));
    }

    /// <summary>
    /// Links each of the four Bought variants to the other three, so that equipping one can clear
    /// the others' prefs.
    /// </summary>
    static (Bought, Bought2, Bought3, Bought4) Tails()
    {
        var (b1, b2, b3, b4) = (Make().AddComponent<Bought>(), Make().AddComponent<Bought2>(), Make().AddComponent<Bought3>(), Make().AddComponent<Bought4>());
        (b1.B2, b1.B3, b1.B4, b2.B1, b2.B3, b2.B4) = (b2, b3, b4, b1, b3, b4);
        (b3.B1, b3.B2, b3.B4, b4.B1, b4.B2, b4.B3) = (b1, b2, b4, b1, b2, b3);
        return (b1, b2, b3, b4);
    }

    /// <summary>
    /// Wires the shop to the gold, to three pairs of inactive markers (P and U) and to three
    /// buttons it turns off after a sale.
    /// </summary>
    static Helmets HelmetShop(Gold_C gold)
    {
        var shop = Make("Helmets").AddComponent<Helmets>();
        var m = Hidden(6);
        (shop.GoldC, shop.P1, shop.P2, shop.P3, shop.U1, shop.U2, shop.U3) = (gold, m[0], m[1], m[2], m[3], m[4], m[5]);
        (shop.HEL1, shop.HEL2, shop.HEL3) = (Make().AddComponent<Button>(), Make().AddComponent<Button>(), Make().AddComponent<Button>());
        return shop;
    }

    [Fact]
    public void TheHelmetShopSellsAtItsPriceAndThePlaySceneWearsTheChosenOne()
    {
        // Helmet 1 takes all 5000. Helmet 2 is refused at 7499, leaving B2 at 0, and bought at
        // 7500. USEH2 then leaves only HB at 1, and the play scene's HeadP_off shows Helmet_2.
        var gold = Gold(5000);
        var shop = HelmetShop(gold);
        Run(Frame);
        shop.Helmet_1();
        Run(Frame);
        Assert.Equal((0, 1, 1), (gold.AllGold, PlayerPrefs.GetInt("BH1"), PlayerPrefs.GetInt("HELM")));
        Assert.True(!shop.HEL1.interactable && shop.P1.activeSelf && shop.U1.activeSelf);
        gold.AllGold = 7499;
        shop.Helmet_2();
        Assert.Equal((7499, 0), (gold.AllGold, shop.B2));
        gold.AllGold = 7500;
        shop.Helmet_2();
        shop.USEH2();
        Run(Frame);
        Assert.Equal(new[] { 0, 1, 0 }, new[] { "HA", "HB", "HC" }.Select(PlayerPrefs.GetInt));

        ToPlayScene();
        var head = PlayScene.Load().Head.GetComponent<HeadP_off>();
        Run(Frame);
        Assert.Equal(new[] { false, true, false }, new[] { head.Helmet_1, head.Helmet_2, head.Helmet_3 }.Select(h => h.activeSelf));
    }

    [Fact]
    public void AnUnboughtHelmetNeverShows()
    {
        // HC and HELM are set but no purchase pref is saved, so none of the three helmets may
        // show.
        PlayerPrefs.SetInt("HC", 1);
        PlayerPrefs.SetInt("HELM", 1);
        var head = PlayScene.Load().Head.GetComponent<HeadP_off>();
        Run(Frame);
        Assert.False(head.Helmet_1.activeSelf || head.Helmet_2.activeSelf || head.Helmet_3.activeSelf);
    }

    [Fact]
    public void AStaminaLevelCostsMoreThanItsPriceAndStartsThePlaySceneAtItsCap()
    {
        // 500 gold is refused and 501 buys level 1, leaving 1, so a level needs more than its 500
        // price. After the sale A is 1 and B, C and D are 0, the first markers come on and the
        // first button turns off.
        var gold = Gold(500);
        var stamina = Make("Handle").AddComponent<Stamina>();
        stamina.enabled = false;
        var levels = Make("Levels").AddComponent<Stamina_Lvl>();
        var m = Hidden(8);
        (levels.Stamina, levels.Gold, levels.p1, levels.p2, levels.p3, levels.p4, levels.U1, levels.U2, levels.U3, levels.U4) = (stamina, gold, m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7]);
        var b = Enumerable.Range(0, 4).Select(i => Make()).ToArray();
        foreach (var button in b)
            button.AddComponent<Button>();
        (levels.B1, levels.B2, levels.B3, levels.B4) = (b[0], b[1], b[2], b[3]);
        Run(Frame);
        levels.ST1();
        Assert.Equal((500, 0), (gold.AllGold, stamina.a));
        gold.AllGold = 501;
        stamina.c = 1;
        levels.ST1();
        Run(Frame);
        Assert.Equal((1, 1, 0), (gold.AllGold, PlayerPrefs.GetInt("S1"), PlayerPrefs.GetInt("C")));
        Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { "A", "B", "C", "D" }.Select(PlayerPrefs.GetInt));
        Assert.True(m[0].activeSelf && m[4].activeSelf && !b[0].GetComponent<Button>().interactable);

        // Sta_U's ST3 moves the choice to C, and after the load the play scene's Stamina starts at
        // 2.5.
        var use = Make("Use").AddComponent<Sta_U>();
        use.Stamina = stamina;
        use.ST3();
        Run(Frame);
        Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { "A", "B", "C", "D" }.Select(PlayerPrefs.GetInt));
        ToPlayScene();
        var play = PlayScene.Load();
        Run(Frame);
        Assert.Equal(2.5f, play.Handle.GetComponent<Stamina>().CurrentS);
    }

    [Fact]
    public void SoundAndMusicSwitches()
    {
        // Music hangs under the main camera while the eight effect sources sit on their own tagged
        // objects. Sources ends with music, so index 6 is the source tagged Spect.
        var camera = Make("Camera", "MainCamera");
        var music = Make("Music", parent: camera).AddComponent<AudioSource>();
        var tags = new[] { "S_Arrow", "S_Kill", "S_Death", "S_Arcol", "S_LR", "Gem", "Spect", "S_Ref" };
        var sources = tags.Select(t => Add<AudioSource>(t)).Append(music).ToArray();
        var sound = Make("Sound").AddComponent<MusicOnOf>();
        (sound.MainCamera, sound.VM1, sound.VM2) = (camera, Make("VM1"), Make("VM2"));
        Run(Frame);
        // ClickedOn mutes all nine sources and shows VM2 instead of VM1.
        sound.ClickedOn();
        Run(Frame);
        Assert.All(sources, a => Assert.Equal(0, a.volume));
        Assert.True(sound.VM2.activeSelf && !sound.VM1.activeSelf);
        // The choice is kept ("an"), so a new start stays silent.
        sound.enabled = false;
        var again = Make("Sound again").AddComponent<MusicOnOf>();
        (again.MainCamera, again.VM1, again.VM2) = (camera, sound.VM1, sound.VM2);
        Run(Frame);
        Assert.All(sources, a => Assert.Equal(0, a.volume));
        // ClickedOff on the second switch brings every source back to 1 and shows VM1 again.
        again.ClickedOff();
        Run(Frame);
        Assert.All(sources, a => Assert.Equal(1, a.volume));
        Assert.True(sound.VM1.activeSelf && !sound.VM2.activeSelf);
        again.enabled = false;

        var musicSwitch = Make("Music switch").AddComponent<Musiconof1>();
        (musicSwitch.AV1, musicSwitch.AV2) = (Make("AV1"), Make("AV2"));
        // Musiconof1 is checked on the Spect source. MusicOff leaves it at 1 with AV1 shown, and
        // MusicOn sets it to 0 with AV2 shown.
        musicSwitch.MusicOff();
        Run(Frame);
        Assert.True(sources[6].volume == 1 && musicSwitch.AV1.activeSelf && !musicSwitch.AV2.activeSelf);
        musicSwitch.MusicOn();
        Run(Frame);
        Assert.True(sources[6].volume == 0 && musicSwitch.AV2.activeSelf && !musicSwitch.AV1.activeSelf);
    }
}
