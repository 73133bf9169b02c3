using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the tests share the engine's static state, so they run one at a time.
public class JobTests
{
    readonly System.IO.StringWriter log = new();
    readonly damageTake planet;
    readonly Transform player;
    readonly RandomGenerationSpawn spawner;

    public JobTests()
    {
        SceneManager.LoadScene("test");
        Time.time = 0;
        // Debug.Log writes through Console, so redirecting it lets tests look for logged words
        // such as "depart" and "EXIT".
        System.Console.SetOut(log);
        (planet, player, spawner) = Program.GameScene();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.02f);
        }
    }

    /// <summary>
    /// Prefabs are inactive, but copies come out active, so frames and tag searches reach the copy.
    /// </summary>
    GameObject Spawn(string tag, Vector3 at) =>
        Object.Instantiate(spawner.mob.First(m => m.tag == tag), at, Quaternion.identity);

    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    static string Scene() => SceneManager.GetActiveScene().name;

    [Theory]
    [InlineData(true, "MENU")]
    [InlineData(false, "TUTO")]
    public void VideoEndStopsPlayerAndLoadsNextScene(bool intro, string next)
    {
        var video = intro ? Program.IntroScene() : Program.TutorialScene();
        video.Play();
        Assert.False(video.isPlaying);
        Assert.Equal(next, Scene());
    }

    [Fact]
    public void MenuGoesToScene()
    {
        Program.MenuScene().GoToScene("TUTOVIDEO");
        Assert.Contains("depart", log.ToString());
        Assert.Equal("TUTOVIDEO", Scene());
    }

    [Fact]
    public void MenuQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.MenuScene().Quit();
        Assert.Contains("EXIT", log.ToString());
        Assert.True(quit);
    }

    [Fact]
    public void ArrowsCirclePlayerAroundPlanet()
    {
        Input.held = KeyCode.LeftArrow;
        // One second with Left held takes the player from (0,2) to x = -2, a quarter-turn around
        // the planet at the origin; two seconds with Right then give a half-turn to x = 2.
        Frames(50);
        Assert.Equal(-2, player.position.x, 3);
        Input.held = KeyCode.RightArrow;
        Frames(100);
        Assert.Equal(2, player.position.x, 3);
        Input.held = null;
        Frames(50);
        Assert.Equal(2, player.position.x, 3);
    }

    [Fact]
    public void SpawnerSpawnsEveryCadence()
    {
        spawner.mob = new[] { spawner.mob[0] };
        spawner.point = new[] { spawner.point[0] };
        // Cadence 2 s is 100 frames, so the asserts fall at 99 and 104 frames, either side of that
        // mark rather than on it; the next spawn follows at about 200, between 199 and 204.
        Frames(99);
        Assert.Empty(Tagged("Meteor"));
        Frames(5);
        GameObject meteor = Assert.Single(Tagged("Meteor"));
        // Only the first spawn point, (8,0), is left, so the copy must appear there.
        Assert.Equal(8, meteor.transform.position.x, 1);
        Object.Destroy(meteor);
        Frames(95);
        Assert.Empty(Tagged("Meteor"));
        Frames(5);
        Assert.Single(Tagged("Meteor"));
    }

    [Fact]
    public void HazardFallsToPlanetAndBouncesOffPlayer()
    {
        GameObject astronot = Spawn("Astronot", new Vector3(0, 8));
        Frames(50);
        // Falling from (0,8), it meets the player at (0,2) once the centres are within 1 (0.5 +
        // 0.5); after that contact its y rises.
        Assert.True(astronot.transform.position.y < 7);
        Frames(20);
        Assert.True(astronot.GetComponent<Animator>().GetBool("Destroy"));
        float y = astronot.transform.position.y;
        Frames(10);
        Assert.True(astronot.transform.position.y > y);

        // These two are 0.5 apart, under their radius sum of 1, and neither is a trigger, so they
        // collide on the first frame.
        Spawn("Sboule", new Vector3(-8, 0));
        Spawn("Meteor", new Vector3(-8, 0.5f));
        Frames(1);
        Assert.Empty(Tagged("Meteor"));
        Assert.Single(Tagged("Sboule"));
    }

    [Fact]
    public void PlayerBouncesScorePointsAboveZero()
    {
        foreach (var (tag, x, y, points) in new[] { ("Meteor", 0f, 2.9f, 25), ("Astronot", 0.9f, 2f, 0), ("Sboule", -0.9f, 2f, 100) })
        {
            Spawn(tag, new Vector3(x, y));
            Frames(1);
            // planet.point carries over between rounds, so the expected totals are cumulative: 25,
            // then 0, then 100.
            Assert.Equal(points, planet.point);
        }
    }

    [Fact]
    public void PlanetTakesHitsAndPickupsWithHealthCapped()
    {
        // Each copy sits at the planet's centre, inside its trigger at once; from the asserts,
        // LifeBoost at 150 stays 150, Sboule takes 50, Meteor 25, LifeBoost then gives 50,
        // PointBoost adds 200 points and Astronot 100.
        var hits = new[] { ("LifeBoost", 150, 0), ("Sboule", 100, 0), ("Meteor", 75, 0), ("LifeBoost", 125, 0), ("PointBoost", 125, 200), ("Astronot", 125, 300) };
        foreach (var (tag, health, points) in hits)
        {
            Spawn(tag, default);
            Frames(1);
            Assert.Equal((health, points), (planet.currentLife, planet.point));
            Assert.Empty(Tagged(tag));
        }
    }

    [Fact]
    public void HealthBarAndScoreTextFollowPlanet()
    {
        // The two are 1.6 apart, so they miss each other, yet each lies within the planet's
        // trigger radius 1 plus its own 0.5.
        Spawn("Meteor", new Vector3(0.8f, 0));
        Spawn("PointBoost", new Vector3(-0.8f, 0));
        Frames(2);
        Assert.Equal(125, planet.healthBar.sizeDelta.x);
        Assert.Equal("200", planet.pointBar.text);
    }

    [Fact]
    public void GameOverLoadsTwentySecondsAfterHealthRunsOut()
    {
        // Health goes 150 - 50 - 50 - 25 - 25 = 0 on the fifth frame; 950 more frames (19 s) leave
        // the scene unchanged and 51 after that pass 20 s.
        foreach (string tag in new[] { "PointBoost", "Sboule", "Sboule", "Meteor", "Meteor" })
        {
            Spawn(tag, default);
            Frames(1);
        }
        Assert.True(planet.holderPT.activeSelf);
        Assert.Equal("200", planet.textPT.text);
        Frames(950);
        Assert.Equal("test", Scene());
        Frames(51);
        Assert.Equal("GameOver", Scene());
    }

    [Fact]
    public void AstronotReachingPlanetAt9950Wins()
    {
        // Runs one frame first, so every script's Start has been sent before point is set.
        Frames(1);
        planet.point = 9950;
        Spawn("Astronot", default);
        Frames(1);
        Assert.Equal("scene de fin", Scene());
    }

    [Fact]
    public void BoundaryDestroysAndMissedAstronotCosts50()
    {
        Spawn("PointBoost", default);
        Frames(1);
        // The first boundary circle is centred at (8,0) × 1.5 = (12,0) with radius 2, so both
        // copies start inside it; the score drops from 200 to 150.
        Vector3 boundary = spawner.point[0].position * 1.5f;
        Spawn("Astronot", boundary);
        Spawn("Meteor", boundary + new Vector3(0, 1.2f));
        Frames(1);
        Assert.Equal(150, planet.point);
        Assert.Empty(Tagged("Astronot"));
        Assert.Empty(Tagged("Meteor"));
    }
}
