// The start: builds the game's scenes in code, with the scripts of src/ on them, and plays them.
// In the game each input line is a second: L holds the Left arrow, R the Right, else no key.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Program
{
    /// <summary>
    /// Fifty frames of 0.02 s add 1.0 to Time.time per input line, and the key set from that line
    /// stays held for all 50 frames.
    /// </summary>
    static void Main()
    {
        Application.quitting += () => Debug.Log("quitting");
        IntroScene().Play();
        Debug.Log("scene " + Scene());
        UImenu menu = MenuScene();
        menu.GoToScene("TUTOVIDEO");
        Debug.Log("scene " + Scene());
        TutorialScene().Play();
        Debug.Log("scene " + Scene());
        // Built only after the tutorial has played: loading a scene empties the engine's object
        // list, so objects made earlier would get no more frames.
        var (planet, player, _) = GameScene();
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            // Any line other than exactly "L" or "R", an empty one included, holds no key.
            Input.held = line == "L" ? KeyCode.LeftArrow : line == "R" ? KeyCode.RightArrow : null;
            for (int i = 0; i < 50; i++)
            {
                Engine.Frame(0.02f);
            }
            Vector3 at = player.position;
            Debug.Log($"t={Time.time:0.00} player=({at.x:0.00}, {at.y:0.00}) health={planet.currentLife} " +
                $"bar={planet.healthBar.sizeDelta.x} score={planet.pointBar.text} scene={Scene()}");
        }
        // Reached only when standard input ends and ReadLine returns null.
        menu.Quit();
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    public static VideoPlayer IntroScene() => VideoScene<Intro>();

    public static VideoPlayer TutorialScene() => VideoScene<endOfIntro>();

    /// <summary>
    /// The VideoPlayer is added before T, so if T looks it up in Awake, which AddComponent sends at
    /// once, it is already there.
    /// </summary>
    static VideoPlayer VideoScene<T>() where T : MonoBehaviour, new()
    {
        var screen = new GameObject();
        VideoPlayer video = screen.AddComponent<VideoPlayer>();
        screen.AddComponent<T>();
        return video;
    }

    public static UImenu MenuScene() => new GameObject().AddComponent<UImenu>();

    /// <summary>
    /// The planet is a trigger of radius 1 at the origin; the player, radius 0.5 and solid, starts
    /// at (0,2) and orbits it. Spawning runs every 2 s from four points 8 units out, and each point
    /// has a boundary circle further out.
    /// </summary>
    public static (damageTake planet, Transform player, RandomGenerationSpawn spawner) GameScene()
    {
        damageTake planet = Circle("TargetEnnemy", default, 1, true).AddComponent<damageTake>();
        planet.healthBar = new GameObject().AddComponent<RectTransform>();
        planet.pointBar = new GameObject().AddComponent<Text>();
        planet.holderPT = new GameObject();
        // Starts hidden; the game-over test expects it active once health is gone.
        planet.holderPT.SetActive(false);
        planet.textPT = planet.holderPT.AddComponent<Text>();

        GameObject player = Circle("Player", new Vector3(0, 2), 0.5f, false);
        MovingAround moving = player.AddComponent<MovingAround>();
        moving.pivot = planet.transform;
        moving.speed = 90;
        player.AddComponent<PointModif>().scriptDT = planet;

        RandomGenerationSpawn spawner = new GameObject().AddComponent<RandomGenerationSpawn>();
        spawner.cadence = 2;
        spawner.mob = new[] { "Meteor", "Astronot", "Sboule", "PointBoost", "LifeBoost" }.Select(Prefab).ToArray();
        spawner.point = new[] { new Vector3(8, 0), new Vector3(0, 8), new Vector3(-8, 0), new Vector3(0, -8) }.Select(at =>
        {
            // For (8,0) this gives a trigger of radius 2 at (12,0), covering 10 to 14 units out,
            // beyond the spawn point itself.
            Circle(null, at * 1.5f, 2, true).AddComponent<limitDestroy>().scriptDT = planet;
            var point = new GameObject();
            point.transform.position = at;
            return point.transform;
        }).ToArray();
        return (planet, player.transform, spawner);
    }

    /// <summary>
    /// The prefab is left inactive, so frames and FindGameObjectsWithTag skip it while its active
    /// copies play.
    /// </summary>
    static GameObject Prefab(string tag)
    {
        GameObject prefab = Circle(tag, default, 0.5f, false);
        // Each test gets a fresh game scene from the constructor, which empties the engine's
        // object list through LoadScene, resets the clock, captures console output and calls
        // Program.GameScene. The tests then copy prefabs into place by tag, step Engine.Frame at
        // 0.02 s (50 frames make one second) and assert on positions, the planet's health and
        // points, which tags remain and the active scene.
        prefab.SetActive(false);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Animator>();
        prefab.AddComponent<MeteorScript>().speed = 1;
        return prefab;
    }

    static GameObject Circle(string tag, Vector3 position, float radius, bool isTrigger)
    {
        // Boundary circles pass a null tag.
        var circle = new GameObject { tag = tag };
        circle.transform.position = position;
        Collider2D collider = circle.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return circle;
    }
}
