// The start, the Unity host's part: builds the two scenes from the scripts and runs frames as typed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Length of one simulated frame in seconds; Run turns any duration into whole frames of this
    /// size, so 0.1 seconds is 5 frames and 1 second is 50.
    /// </summary>
    public const float Frame = 0.02f;

    /// <summary>
    /// Each input line is a duration followed by key names held for that whole duration. The loop
    /// starts from a made-up line of one frame with no keys, so the title is built and printed
    /// before any input is read. Reading stops when ReadLine returns null at end of input.
    /// </summary>
    public static void Main()
    {
        Open(0);
        // The first line, one frame, builds and shows the title.
        for (string line = Frame.ToString(CultureInfo.InvariantCulture); line != null; line = Console.ReadLine())
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Both parses throw on bad input: a key name not in KeyCode, a number that is not in
            // invariant culture (a dot as decimal mark), or an empty line, which leaves words
            // without a first element.
            Run(float.Parse(words[0], CultureInfo.InvariantCulture), words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
            Console.WriteLine(Screen());
        }
    }

    // Registers both scenes by index; the next frame builds this one.
    public static void Open(int index)
    {
        // The array order fixes the indices: 0 is the title and 1 is the game, as Open(0) and
        // Open(1) in the tests expect.
        SceneManager.scenes = new Action[] { Title, Game };
        SceneManager.LoadScene(index);
    }

    public static void Run(float seconds, params KeyCode[] keys)
    {
        // Math.Round rounds half to even, so a duration of exactly half a frame, 0.01 seconds,
        // gives 0.5 rounded to 0 and runs no frames at all.
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
            PlayerLoop.Step(Frame, keys);
    }

    /// <summary>
    /// Checks run in order: title, then game over, then the running game. They depend on
    /// FindObjectOfType returning only objects that are active and still in the scene.
    /// </summary>
    public static string Screen()
    {
        var title = GameObject.FindObjectOfType<Startpage>();
        if (title != null)
            return $"title: bars at y {title.bars.transform.position.y:0.00}";
        var over = GameObject.FindObjectOfType<GameOver>();
        if (over.GameOverScreen.activeSelf)
            return $"game over: score {over.scoreText.text}, best {over.AllTimeBestText.text}";
        var player = GameObject.FindObjectOfType<Player>();
        return $"bird y {player.transform.position.y:0.00}, VertVelo {player.animator.GetFloat("VertVelo"):0.00}, score {player.scorerealtime.text}, "
            + $"bars x {GameObject.FindObjectOfType<BarSpawn>().frame1.transform.position.x:0.00}{(player.Pause.activeSelf ? ", paused" : "")}";
    }

    static void Title() => new GameObject().AddComponent<Startpage>().bars = Bars(0);

    static void Game()
    {
        // The bird shares z 7.3 with the bar frames, so their boxes of depth 1 overlap in z and
        // only x and y decide contact.
        var bird = At(-3, 0, 7.3f);
        bird.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 1);
        var player = bird.AddComponent<Player>();
        player.animator = bird.AddComponent<Animator>();
        // Pause and the game-over screen start inactive, so Screen and the frame step skip them
        // until a script activates them.
        player.Pause = Hidden();
        player.scoreCount = new GameObject();
        player.scorerealtime = player.scoreCount.AddComponent<Text>();

        var bars = new GameObject().AddComponent<BarSpawn>();
        // The two bar frames start 19.75 apart, the ground frames 27 apart and the background
        // frames 27.125 apart.
        bars.frame1 = Bars(7.5f).AddComponent<BarMovement>().gameObject;
        bars.frame2 = Bars(7.5f + 19.75f).AddComponent<BarMovement>().gameObject;
        var ground = new GameObject().AddComponent<Ground>();
        ground.frame1 = At(0, -4.75f, -2).AddComponent<BarMovement>().gameObject;
        ground.frame2 = At(27, -4.75f, -2).AddComponent<BarMovement>().gameObject;
        var back = new GameObject().AddComponent<backSpawn>();
        back.frame1 = At(0, 0, 0).AddComponent<backMovement>().gameObject;
        back.frame2 = At(27.125f, 0, 0).AddComponent<backMovement>().gameObject;

        var over = new GameObject().AddComponent<GameOver>();
        over.GameOverScreen = Hidden();
        over.scoreText = new GameObject().AddComponent<Text>();
        over.AllTimeBestText = new GameObject().AddComponent<Text>();
    }

    // A bar frame: "Bars" above and below, "Score" in the gap between them.
    static GameObject Bars(float x)
    {
        var frame = At(x, 0, 7.3f);
        // The bars are centred at ±11.5 with height 20, so they span 1.5 to 21.5 and -21.5 to
        // -1.5. The Score box, height 3 at y 0, fills the gap from -1.5 to 1.5 exactly.
        foreach (var (tag, y, height) in new[] { ("Bars", 11.5f, 20f), ("Score", 0, 3), ("Bars", -11.5f, 20) })
        {
            var box = new GameObject { tag = tag };
            // The parent is set before localPosition, so each box keeps its offset and moves with
            // the frame whenever the frame's position changes.
            box.transform.parent = frame.transform;
            box.transform.localPosition = new Vector3(0, y, 0);
            box.AddComponent<Collider>().size = new Vector3(1, height, 1);
        }
        return frame;
    }

    static GameObject At(float x, float y, float z)
    {
        var o = new GameObject();
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Hidden()
    {
        var o = new GameObject();
        o.SetActive(false);
        return o;
    }
}
