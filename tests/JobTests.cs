/*
 * The tests drive the game through Play: each writes a fixed score file, fixes Startpage.RandomH,
 * opens a scene and runs one frame to build it. They then run frames with keys held and check
 * components, the score file or Screen's text. The scene and input live in static state, so each
 * test starts by reopening a scene, and the scene list is cleared when that scene is built.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One test a job of the game, through the scenes that examples/Play builds.
public class JobTests
{
    /// <summary>
    /// The stored best score lives in a file under the streaming assets folder beside the test
    /// binaries.
    /// </summary>
    static readonly string ScoreFile = Path.Combine(Application.streamingAssetsPath, "Score.txt");

    /// <summary>
    /// Returns null once no active object in the scene has a T, which the death and restart tests
    /// use to see the bird or the title gone.
    /// </summary>
    static T Find<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    static Player Open(int scene)
    {
        // Fixed file content, so every assertion that reads the file starts from the same state.
        File.WriteAllText(ScoreFile, "-91");
        Startpage.RandomH = 0;
        Play.Open(scene);
        // LoadScene only records the index, so this one frame builds the scene and runs each
        // Start.
        Play.Run(Play.Frame);
        return Find<Player>();
    }

    [Fact]
    public void Title_PlacesThePreviewAndReleasingSpaceStartsTheGame()
    {
        Open(0);
        Assert.InRange(Startpage.RandomH, -100, 99);
        // The preview's height follows RandomH: a value of 50 would put it 0.5 above the base y.
        Assert.Equal(new Vector3(4.485218f, -1.5656396f + Startpage.RandomH / 100f, 7.3f), Find<Startpage>().bars.transform.position);
        // Space is held for 5 frames and then released for 2. The release appears on the first
        // key-free frame, and a scene loaded there is only built on the next one.
        Play.Run(0.1f, KeyCode.Space);
        Play.Run(0.04f);
        Assert.NotNull(Find<Player>());
    }

    [Fact]
    public void Flight_UpArrowRaisesTheBirdElseItFalls()
    {
        var player = Open(1);
        Play.Run(0.5f, KeyCode.UpArrow);
        float top = player.transform.position.y;
        Assert.True(top > 2.5f && player.animator.GetFloat("VertVelo") > 5);
        Play.Run(0.5f);
        Assert.True(player.transform.position.y < top - 1.5f && player.animator.GetFloat("VertVelo") < -4);
        Assert.True(player.speed > 10 && player.downVelocity > 4);
    }

    [Fact]
    public void Pause_EscapeStopsTimeAndEscapeAgainResumes()
    {
        var player = Open(1);
        // Escape is held for one frame only, giving a single press. The next 50 frames without
        // keys must leave the bird where it was.
        Play.Run(Play.Frame, KeyCode.Escape);
        float y = player.transform.position.y;
        Play.Run(1);
        Assert.Equal(y, player.transform.position.y);
        Assert.EndsWith("paused", Play.Screen());
        Play.Run(Play.Frame, KeyCode.Escape);
        Play.Run(0.1f);
        Assert.False(player.Pause.activeSelf);
        Assert.True(player.transform.position.y < y);
    }

    [Fact]
    public void Scoring_FlyingThroughTheGapAddsOne()
    {
        var player = Open(1);
        // Each round is 5 frames of climbing and 8 of falling, 208 frames in all, enough to reach
        // and pass the first gap.
        for (int i = 0; i < 16; i++)
        {
            Play.Run(0.1f, KeyCode.UpArrow);
            Play.Run(0.16f);
        }
        Assert.NotNull(Find<Player>());
        Assert.Equal("1", player.scorerealtime.text);
    }

    [Fact]
    public void Death_OnTheGroundAndOnABar()
    {
        // Each pass gets a fresh scene. DownArrow sends the bird down and UpArrow sends it up,
        // each for 150 frames.
        foreach (var key in new[] { KeyCode.DownArrow, KeyCode.UpArrow })
        {
            var player = Open(1);
            Play.Run(3, key);
            Assert.Null(Find<Player>());
            Assert.False(player.scoreCount.activeSelf);
            Assert.True(Find<GameOver>().GameOverScreen.activeSelf);
        }
    }

    [Fact]
    public void GameOver_ShowsTheScoreAndKeepsTheBest()
    {
        Open(1);
        // The score is set straight after the scene is built. After 60 frames the bird has fallen
        // and the game is over. A second game that ends at 0 must keep the best at 2 and leave the
        // file unchanged.
        Player.score = 2;
        Play.Run(1.2f);
        Assert.StartsWith("game over: score 2, best 2", Play.Screen());
        Assert.Equal("-87", File.ReadAllText(ScoreFile));
        Play.Open(0);
        Play.Run(0.1f, KeyCode.Space);
        Play.Run(1.3f);
        Assert.StartsWith("game over: score 0, best 2", Play.Screen());
        Assert.Equal("-87", File.ReadAllText(ScoreFile));
    }

    [Fact]
    public void Restart_HoldingRLoadsTheTitleAndAShortTapDoesNot()
    {
        Open(1);
        Play.Run(1.2f);
        // Holding R for 20 frames, releasing for one frame and holding 20 more gives no title.
        // Continuing to 35 frames of unbroken hold does, so the release resets the hold.
        Play.Run(0.4f, KeyCode.R);
        Play.Run(Play.Frame);
        Play.Run(0.4f, KeyCode.R);
        Assert.Null(Find<Startpage>());
        Play.Run(0.3f, KeyCode.R);
        Assert.NotNull(Find<Startpage>());
    }

    [Fact]
    public void Scrolling_FramesMoveLeftAndGoBackToTheRight()
    {
        Open(1);
        var bars = Find<BarSpawn>();
        var ground = Find<Ground>();
        var back = Find<backSpawn>();
        // After 1000 frames every frame must lie in its range, which shows that frames moving off
        // to the left are placed back on the right.
        Play.Run(20);
        Assert.InRange(bars.frame1.transform.position.x, -32, 7.5f);
        Assert.InRange(bars.frame2.transform.position.x, -32, 7.5f);
        Assert.InRange(ground.frame1.transform.position.x, -27, 27);
        Assert.InRange(ground.frame2.transform.position.x, -27, 27);
        Assert.InRange(back.frame1.transform.position.x, 20, 31.75f);
    }
}
