// The start: does the engine's part for the play scene (build index 1) on the engine stand-in.
// It loads the scene as its scene file would, runs the frame loop for six seconds of game time,
// swipes left once the first enemy is there, reports the contact that the engine's physics would
// (the new arrow entering that enemy's piece) and prints the labels once a second and at the end.
using System;
using UnityEngine;
using UnityEngine.UI;

const float Frame = 1 / 60f;
PlayScene.Load();
GameObject arrow = null, enemy = null;
bool hit = false;
for (int frame = 1; frame <= 6 * 60; frame++)
{
    enemy ??= GameObject.FindGameObjectWithTag("Enemy_1");
    if (enemy != null && arrow == null && !Input.GetMouseButton(0))
    {
        Input.SetPointer(new Vector3(960, 540, 0));
        Input.HoldMouse(0);
    }
    else if (Input.GetMouseButton(0))
    {
        Input.SetPointer(new Vector3(760, 540, 0));
        Input.ReleaseMouse(0);
    }
    Engine.RunFrame(Frame);
    if (arrow != null && !hit)
    {
        hit = true;
        enemy.SendMessage("OnTriggerEnter2D", arrow.GetComponent<Collider2D>());
        arrow.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
    }
    arrow ??= GameObject.FindGameObjectWithTag("Arrow");
    if (frame % 60 == 0)
        Print(frame / 60 + " s");
}
Print("end");

static void Print(string when) => Console.WriteLine(when + ": Score " + Label("Score") + ", Amount " + Label("Amount") + ", Best " + PlayScene.Best.text);

static string Label(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<Text>().text;

/// <summary>The play scene's objects with the components and fields that the inspector sets, and the prefabs that Wall_C and the archers spawn.</summary>
public class PlayScene
{
    public static Text Best;
    public GameObject Camera, Player, Head, Arm, Bow, AimCon, Redeye, TouchB, Handle, MultiBows, OpenD, Wall;
    public GameObject Arrow, EnemyArrow, Enemy1, Enemy2, Potion, Gem;

    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool prefab = false, bool active = true)
    {
        var g = prefab ? GameObject.Prefab(name) : new GameObject(name);
        g.tag = tag;
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>A physics piece: body, collider, sprite and hinge, kinematic and a trigger until it is released.</summary>
    static GameObject Piece(string name, string tag, GameObject parent)
    {
        var g = Make(name, tag, parent);
        g.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        g.AddComponent<Collider2D>().isTrigger = true;
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<HingeJoint2D>();
        return g;
    }

    static GameObject Projectile(string name, string tag)
    {
        var g = Make(name, tag, prefab: true);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<Collider2D>().isTrigger = true;
        g.AddComponent<FixedJoint2D>().enabled = false;
        return g;
    }

    public static PlayScene Load()
    {
        var s = new PlayScene();
        Make("Admob", "Admob").AddComponent<admobdemo>();
        s.Camera = Make("Main Camera", "MainCamera");
        s.Camera.AddComponent<Camera>();
        s.Camera.transform.position = new Vector3(0, 0, -10);
        Make("Music", parent: s.Camera).AddComponent<AudioSource>();

        var score = Make("Score", "Score");
        score.AddComponent<Text>();
        var counter = score.AddComponent<Counter>();
        var amount = Make("Amount", "Amount");
        amount.AddComponent<Text>();
        amount.AddComponent<Gold_C>();
        var best = Make("Best");
        Best = best.AddComponent<Text>();
        best.AddComponent<BestScore>().ScoreC = counter;
        foreach (var tag in new[] { "S_Arrow", "S_Kill", "S_Death", "S_Arcol", "S_LR", "Gem", "Spect", "S_Ref", "S_DH" })
            Make(tag, tag).AddComponent<AudioSource>();

        s.Player = Make("Player", "PlayerT");
        s.Player.transform.position = new Vector3(-6, 0, 0);
        var playerAnim = s.Player.AddComponent<Animator>();
        Make("PlaT", "PlaT", s.Player).transform.position = new Vector3(-6, 1, 0);
        foreach (var name in new[] { "Torso", "Legs" })
            Piece(name, "Player", s.Player).AddComponent<Player_Pieceses>();
        s.Head = Piece("Head", "Player", s.Player);
        s.Head.transform.position = new Vector3(-6, 1.5f, 0);
        s.Head.AddComponent<Player_Pieceses>();
        var head = s.Head.AddComponent<HeadP_off>();
        s.Arm = Make("Arm", parent: s.Player);
        s.Arm.transform.position = new Vector3(-5.5f, 0.5f, 0);
        s.Arm.AddComponent<Animator>();
        s.Arm.AddComponent<LAN>();
        s.Arm.AddComponent<FallowH>();
        s.Bow = Make("Bow", "Player_Bow", s.Arm);
        s.Bow.transform.position = new Vector3(-5.5f, 0.5f, 0);
        s.Bow.AddComponent<SpriteRenderer>();
        s.Bow.AddComponent<Animator>();
        var ap = Make("AP", "AP", s.Arm);
        ap.AddComponent<SpriteRenderer>().enabled = false;
        ap.AddComponent<Collider2D>().enabled = false;
        ap.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

        s.Redeye = Make("Redeye");
        s.AimCon = Make("AimCon");
        s.TouchB = Make("TouchB");
        var af = s.Bow.AddComponent<AF>();
        af.mod = s.Bow;
        var mod = s.Bow.AddComponent<ModShot>();
        var shooting = s.Bow.AddComponent<Shooting>();
        var redeye = s.Redeye.AddComponent<Redeye>();
        (redeye.JumpB, redeye.BendB, redeye.ButtS) = (Make("JumpB"), Make("BendB"), Make("ButtS"));
        foreach (var button in new[] { redeye.JumpB, redeye.BendB, redeye.ButtS })
            button.AddComponent<Button>();
        (redeye.sh, redeye.af, redeye.Head, redeye.anim) = (shooting, af, s.Head, playerAnim);
        var aimCon = s.AimCon.AddComponent<AimCon>();
        (aimCon.Re, aimCon.af) = (redeye, s.Bow);
        var touchB = s.TouchB.AddComponent<TouchB>();
        (touchB.NP1, touchB.NP2, touchB.Sh) = (Make("NP1").AddComponent<NopeShot>(), Make("NP2").AddComponent<NopeShot>(), shooting);
        (head.af, head.Helmet_1, head.Helmet_2, head.Helmet_3) = (af, Make("Helmet_1", "Helmet", s.Head), Make("Helmet_2", "Helmet", s.Head), Make("Helmet_3", "Helmet", s.Head));

        s.Arrow = Projectile("Arrow", "Arrow");
        s.Arrow.AddComponent<Arrow>().PartC_Blood = Make("Blood", parent: s.Arrow, active: false);
        s.EnemyArrow = Projectile("E_Arrow", "En_Ar");
        s.EnemyArrow.AddComponent<E_Arrow>().PartC_Blood = Make("Blood", parent: s.EnemyArrow, active: false);

        var bows = new[] { s.Bow, Make("Bow 2", parent: s.Arm), Make("Bow 3", parent: s.Arm) };
        foreach (var bow in bows)
        {
            var m = bow == s.Bow ? mod : bow.AddComponent<ModShot>();
            (m.Arrow, m.TB, m.Force) = (s.Arrow, s.AimCon, 5);
            var sh = bow == s.Bow ? shooting : bow.AddComponent<Shooting>();
            (sh.TouchB, sh.mod) = (s.TouchB, bow);
        }
        s.Handle = Make("Handle", "Handle");
        var stamina = s.Handle.AddComponent<Stamina>();
        s.MultiBows = Make("MultiBows", "BowGem");
        s.MultiBows.AddComponent<MultiBows>().MBows = new[] { bows[1], bows[2] };
        s.OpenD = Make("Open_D");
        var body = s.Player.AddComponent<RelaseTheBody>();
        (body.Pbg, body.BT1, body.BT2) = (Make("Pbg", active: false), Make("BT1", active: false), Make("BT2", active: false));
        (body.Up, body.Down, body.TB, body.Area, body.Pause) = (Make("Up"), Make("Down"), s.TouchB, Make("Area"), Make("Pause"));
        (body.OfShot, body.MultiBows, body.Fallow, body.Head, body.anim, body.Opd) = (s.Bow, s.MultiBows, s.Arm, s.Head, playerAnim, s.OpenD.AddComponent<Open_D>());
        (stamina.Body, stamina.Mod) = (body, s.Bow);
        foreach (var helmet in new[] { head.Helmet_1, head.Helmet_2, head.Helmet_3 })
        {
            helmet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            helmet.AddComponent<Collider2D>().isTrigger = true;
            var behe = helmet.AddComponent<Helmet_Behe>();
            (behe.hp, behe.RB, behe.X) = (head, body, s.Head);
        }

        s.Enemy1 = Enemy(1, s);
        s.Enemy2 = Enemy(2, s);
        s.Potion = Make("Potion", "Potion", prefab: true);
        s.Potion.AddComponent<Collider2D>().isTrigger = true;
        s.Potion.AddComponent<S_Potion>();
        s.Gem = Make("BowGem", "Gem_B", prefab: true);
        s.Gem.AddComponent<Collider2D>().isTrigger = true;
        s.Gem.AddComponent<BowGem>();
        s.Wall = Make("D_Wall", "D_Wall");
        var wall = s.Wall.AddComponent<Wall_C>();
        (wall.Pre_En1, wall.Pre_En2, wall.S_Potion, wall.BowGem) = (s.Enemy1, s.Enemy2, s.Potion, s.Gem);
        return s;
    }

    /// <summary>Enemy n: the root with En1 or En2, the animator body holding the archer, the bow, and the pieces with the head.</summary>
    static GameObject Enemy(int n, PlayScene s)
    {
        var root = Make("Enemy_" + n, "EnemyR_" + n, prefab: true);
        var bodyAnim = Make("Body", parent: root);
        bodyAnim.AddComponent<Animator>();
        var archer = Make("Archer", parent: bodyAnim);
        var bow = Make("Bow", "E" + n + "_Bow", root);
        bow.AddComponent<SpriteRenderer>();
        bow.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        bow.AddComponent<BowF>();
        Piece("Torso", "Enemy_" + n, root).AddComponent<Body_Pieceses>();
        var head = Piece("Head", "Enemy_" + n, root);
        head.AddComponent<Body_Pieceses>();
        head.AddComponent<Head_Off>();
        var (death1, death2) = (Make("Black_Death_1", parent: root, active: false), Make("Black_Death_2", parent: root, active: false));
        var target = GameObject.FindGameObjectWithTag("PlaT");
        if (n == 1)
        {
            bodyAnim.AddComponent<En_AF>();
            var shot = archer.AddComponent<En_Shot>();
            (shot.Arrow, shot.Player, shot.Arrow_Speed) = (s.EnemyArrow, target, 2);
            var en = root.AddComponent<En1>();
            (en.Black_Death_1, en.Black_Death_2, en.OfShot) = (death1, death2, archer);
            head.AddComponent<FallowEnH>().En1 = en;
        }
        else
        {
            bodyAnim.AddComponent<En_AF_2>();
            var shot = archer.AddComponent<En_Shot_2>();
            (shot.Arrow, shot.Player, shot.Arrow_Speed) = (s.EnemyArrow, target, 2);
            var en = root.AddComponent<En2>();
            (en.Black_Death_1, en.Black_Death_2, en.OfShot) = (death1, death2, archer);
            head.AddComponent<FallowEnH2>().En2 = en;
        }
        return root;
    }
}
