/*
 * xUnit tests of enemy archers and enemy deaths on the play scene. Enemies are spawned at chosen
 * points, and the clock is moved in steps that bracket each timer, such as the first shot, the
 * reload, arrow lifetimes and artery delays. The tests check the arrows tagged En_Ar, their
 * velocities printed as strings, and the angles of the bows and heads that aim at PlaT. Other
 * tests feed player arrows into enemy pieces and check joints, sounds, gold and score.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Enemy archers and killing an enemy, on the play scene.</summary>
public class EnemyTests : Host
{
    readonly PlayScene s;

    public EnemyTests() => s = PlayScene.Load();

    static Vector2 Velocity(GameObject g) => g.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void AnArcherHoldsASecondThenFiresEveryTwoSecondsTowardPlaT()
    {
        // The wall is turned off so that nothing but the spawned archer acts.
        s.Wall.SetActive(false);
        var enemy = Spawn(s.Enemy1, -9, 1);
        // No arrow at 1 s, one by 1.1 s, fired from the enemy's own position.
        Run(1);
        Assert.Equal(0, Count("En_Ar"));
        Run(0.1f);
        var arrow = Assert.Single(GameObject.FindGameObjectsWithTag("En_Ar"));
        Assert.Equal("(-9.00, 1.00, 0.00)", arrow.transform.position.ToString());
        // PlaT is level with the archer, so the whole speed of 6 is along x.
        Assert.Equal("(6.00, 0.00)", Velocity(arrow).ToString());
        Assert.True(GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>().isPlaying);
        var body = enemy.GetComponentInChildren<Animator>();
        Assert.True(body.GetComponentInChildren<En_Shot>().shot && body.GetBool("Shot"));
        // The shot flag and the Shot animation bool clear within half a second.
        Run(0.5f);
        Assert.False(body.GetComponentInChildren<En_Shot>().shot || body.GetBool("Shot"));
        // The second arrow comes between 3.0 and 3.2 s in all, about two seconds after the first.
        Run(1.4f);
        Assert.Equal(1, Count("En_Ar"));
        Run(0.2f);
        Assert.Equal(2, Count("En_Ar"));

        // Moved 3 units down from the same x, the follower, bow, archer and head all turn to 45°,
        // so PlaT lies 3 units right and 3 up.
        enemy.transform.position = new Vector3(-9, -2, 0);
        var follower = Add<FallowPlayer>();
        follower.transform.position = enemy.transform.position;
        Run(Frame);
        Assert.Equal(45, Angle(follower.gameObject), 2);
        Assert.Equal(45, Angle(GameObject.FindGameObjectWithTag("E1_Bow")), 2);
        Assert.Equal(45, Angle(body.GetComponentInChildren<En_Shot>().gameObject), 2);
        Assert.Equal(45, Angle(enemy.GetComponentInChildren<FallowEnH>().gameObject), 2);
    }

    [Fact]
    public void HeadsTurnOnlyWhileTheirEnemyLivesAndBowsOnlyWhileKinematic()
    {
        s.Wall.SetActive(false);
        var enemy = Spawn(s.Enemy1, -9, -2);
        var head = enemy.GetComponentInChildren<FallowEnH>().gameObject;
        var bow = GameObject.FindGameObjectWithTag("E1_Bow");
        // A dead enemy's head and a bow switched to Dynamic both stay at 0°.
        enemy.GetComponent<En1>().dead = true;
        bow.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        Run(Frame);
        Assert.Equal(0, Angle(head));
        Assert.Equal(0, Angle(bow));
    }

    [Fact]
    public void SecondEnemyAndSpaceArchersFireTheirWay()
    {
        s.Wall.SetActive(false);
        Spawn(s.Enemy2, -9, 1);
        var target = GameObject.FindGameObjectWithTag("PlaT");
        var body1 = Make("Body 1");
        var shot1 = Make("Archer 1", parent: body1).AddComponent<En1S_Shot>();
        var body2 = Make("Body 2");
        var shot2 = Make("Archer 2", parent: body2).AddComponent<En2S_Shot>();
        (shot1.Arrow, shot1.Player, shot2.Arrow, shot2.Player) = (s.EnemyArrow, target, s.EnemyArrow, target);
        foreach (var archer in new[] { shot1.gameObject, shot2.gameObject })
            archer.transform.position = new Vector3(-6, -2, 0);
        body1.AddComponent<Animator>();
        body1.AddComponent<EnS_AF>();
        body2.AddComponent<Animator>();
        body2.AddComponent<EnS2_AF>();
        // Both fire between 0.45 and 0.55 s, straight up at speed 6, and set Shot on their
        // parents' animators.
        Run(0.45f);
        Assert.Equal(0, Count("En_Ar"));
        Run(0.1f);
        var first = GameObject.FindGameObjectsWithTag("En_Ar");
        Assert.Equal(new[] { "(0.00, 6.00)", "(0.00, 6.00)" }, System.Array.ConvertAll(first, a => Velocity(a).ToString()));
        Assert.True(body1.GetComponent<Animator>().GetBool("Shot") && body2.GetComponent<Animator>().GetBool("Shot"));
        Run(0.6f);
        // The second enemy's archer, 3 units left of PlaT, shoots along archer − target, away from it.
        Assert.Contains("(-6.00, 0.00)", System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("En_Ar"), a => Velocity(a).ToString()));
        // The first arrows are gone within about 2.15 s of spawning.
        Run(1.5f);
        Assert.All(first, a => Assert.True(a == null));
    }

    [Fact]
    public void AnArrowInAnEnemyPieceKillsItOnceAndPays10()
    {
        // 0.6 s lets the scene's own enemy appear before it is looked up by tag.
        Run(0.6f);
        var enemy = GameObject.FindGameObjectWithTag("EnemyR_1");
        var torso = GameObject.FindGameObjectWithTag("Enemy_1");
        var arrow = Spawn(s.Arrow);
        Run(Frame);
        // The arrow bleeds, turns solid, pins itself to the torso's body, and frees the torso from
        // its hinge.
        Enter(arrow, torso);
        Assert.True(arrow.GetComponentInChildren<Arrow>().PartC_Blood.activeSelf);
        Assert.False(arrow.GetComponent<Collider2D>().isTrigger);
        var joint = arrow.GetComponent<FixedJoint2D>();
        Assert.True(joint.enabled && joint.connectedBody == torso.GetComponent<Rigidbody2D>());
        Assert.False(torso.GetComponent<HingeJoint2D>().enabled);
        Assert.True(GameObject.FindGameObjectWithTag("S_Kill").GetComponent<AudioSource>().isPlaying);

        // A frame later the enemy is dead, and every Enemy_1 piece falls as a solid dynamic body.
        Run(Frame);
        var en = enemy.GetComponent<En1>();
        Assert.True(en.dead && !en.OfShot.activeSelf && en.Black_Death_1.activeSelf && en.Black_Death_2.activeSelf);
        foreach (var piece in GameObject.FindGameObjectsWithTag("Enemy_1"))
            Assert.True(piece.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic && !piece.GetComponent<Collider2D>().isTrigger);
        Assert.False(GameObject.FindGameObjectWithTag("E1_Bow").GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.FindGameObjectWithTag("S_Death").GetComponent<AudioSource>().isPlaying);
        arrow = Spawn(s.Arrow);
        Run(Frame);
        // A second arrow in a dead piece pays nothing, so gold stays at 10 after a second and the
        // score shows one kill.
        Enter(arrow, GameObject.FindGameObjectsWithTag("Enemy_1")[0]);
        Run(1);
        var gold = GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>();
        Assert.Equal((10, 10), (gold.Gold, gold.AllGold));
        Assert.Equal("1", GameObject.FindGameObjectWithTag("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void AHeadHitPays5OnceAndItsColliderGoesOff()
    {
        s.Wall.SetActive(false);
        var enemy = Spawn(s.Enemy2, 2, 2);
        var head = enemy.GetComponentInChildren<FallowEnH2>().gameObject;
        var arrow = Spawn(s.Arrow);
        Run(Frame);
        Enter(arrow, head);
        // The head's collider is still on at 0.1 s and off by 0.2 s.
        Run(0.1f);
        Assert.True(head.GetComponent<Collider2D>().enabled);
        Run(0.1f);
        Assert.False(head.GetComponent<Collider2D>().enabled);
        arrow = Spawn(s.Arrow);
        Run(Frame);
        Enter(arrow, head);
        Run(Frame);
        // 10 for the kill by En2 and 5 for the head.
        Assert.Equal(15, GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>().Gold);
        // The head's mass was raised to 5 by the hit.
        Assert.Equal(5, head.GetComponent<Rigidbody2D>().mass);
    }

    [Fact]
    public void EnemyPartsReactToArrows()
    {
        // Three arteries of each kind. The first plays at once, the third by 0.55 s, and the
        // second about a second after that.
        var arteries = new[] { Add<ParticleSystem>("Artery"), Add<ParticleSystem>("Artery"), Add<ParticleSystem>("Artery") };
        var arteries2 = new[] { Add<ParticleSystem>("Artery_2"), Add<ParticleSystem>("Artery_2"), Add<ParticleSystem>("Artery_2") };
        var part = Make("Part");
        part.AddComponent<Art_En1>();
        part.AddComponent<Art_En2>();
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<SP_Headoff>();
        var black = part.AddComponent<BlackDeath>();
        (black.Black_Death_1, black.Black_Death_2) = (Make(active: false), Make(active: false));
        var dest = Add<DestA>();
        var arrow = Spawn(s.Arrow);
        Run(Frame);
        Enter(arrow, part);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(arteries, a => a.isPlaying));
        Assert.True(black.Black_Death_1.activeSelf && black.Black_Death_2.activeSelf);
        // SP_Headoff raises the part's mass to 5.
        Assert.Equal(5, part.GetComponent<Rigidbody2D>().mass);
        Run(0.55f);
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(arteries, a => a.isPlaying));
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(arteries2, a => a.isPlaying));
        Run(1);
        Assert.True(arteries[1].isPlaying && arteries2[1].isPlaying);
        // An arrow entering DestA is destroyed on the next frame.
        Enter(arrow, dest.gameObject);
        Run(Frame);
        Assert.True(arrow == null);
    }

    [Fact]
    public void ArrowsTurnSolidOnWallsAndEnemyArrowsAndGoAtTheBack()
    {
        Run(Frame);
        var (wall, enemyArrow, back) = (Make("W", "Wall"), Make("E", "En_Ar"), Make("B", "Back"));
        wall.AddComponent<Rigidbody2D>();
        var arrows = new[] { Spawn(s.Arrow), Spawn(s.Arrow), Spawn(s.Arrow) };
        Run(Frame);
        // A wall gives a solid arrow whose joint is linked to the wall's body but left off. An
        // enemy arrow gives a solid arrow with no joint. The back destroys the arrow.
        Enter(arrows[0], wall);
        Enter(arrows[1], enemyArrow);
        Enter(arrows[2], back);
        Run(Frame);
        var joint = arrows[0].GetComponent<FixedJoint2D>();
        Assert.True(!joint.enabled && joint.connectedBody == wall.GetComponent<Rigidbody2D>());
        Assert.False(arrows[0].GetComponent<Collider2D>().isTrigger || arrows[1].GetComponent<Collider2D>().isTrigger);
        Assert.False(arrows[1].GetComponent<FixedJoint2D>().enabled);
        Assert.True(GameObject.FindGameObjectWithTag("S_Arcol").GetComponent<AudioSource>().isPlaying);
        Assert.True(arrows[2] == null);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void EnemiesPlayTheDeathSoundOnASolidArrowCollision(int n)
    {
        var enemy = Spawn(n == 1 ? s.Enemy1 : s.Enemy2);
        Run(Frame);
        // The message is sent straight to the enemy's root, with a fresh player arrow as the other
        // object.
        enemy.SendMessage("OnCollisionEnter2D", new Collision2D(Spawn(s.Arrow)));
        Assert.True(GameObject.FindGameObjectWithTag("S_Death").GetComponent<AudioSource>().isPlaying);
    }
}
