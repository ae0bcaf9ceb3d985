/*
 * Plays level 18 through its main paths: the tap that starts the run, jumping, dying against a
 * wall or off the floor's end, finishing and being paid, pausing, retrying, buying the map and the
 * progress bar. Load seeds the level's coin and xp prefs, registers "level18" at index 18 with a
 * builder, and registers an empty "level19" so the next-level press can load it. The builder runs
 * each time the scene is built, including reloads after a death or a retry, and it calls the
 * test's extra action each time. Tests use a counter or flag in that action to change the layout
 * or prefs between loads. UI and Body look their objects up again on every read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
    const int L = 18;

    /// <summary>Level 18 (pays 30 coins, 12 xp) ending at PlainFinishTrigger's x 69.39; scene 19 after it. extra runs at each build.</summary>
    static void Load(Action extra = null)
    {
        PlayerPrefs.SetInt("lc18", 30);
        PlayerPrefs.SetInt("lx18", 12);
        Scenes.Load("level18", L, () =>
        {
            Scenes.Level(69.39f);
            Scenes.Add<PlainFinishTrigger>("level");
            extra?.Invoke();
        });
        Host.AddScene("level19", () => { });
    }

    static levelsUI UI => Camera.main.GetComponent<levelsUI>();
    static Rigidbody Body => Scenes.Ball.GetComponent<Rigidbody>();

    [Fact]
    public void ATapStartsTheRunWallsAndFallsEndItAndTheFinishPaysOnce()
    {
        // run counts the builds: 0 is the first load, 1 the reload after the first death, 2 the
        // one after the second.
        int run = 0;
        // 19 other levels completed, this one not.
        string s = "7" + new string('2', 17) + "7" + "22" + new string('7', 79);
        Load(() =>
        {
            PlayerPrefs.SetString("s", s);
            if (run == 0) Scenes.Cube("wall", 30, 1.5f, 1, 3);
            // A 300-wide floor centred at x -135 ends at x 15, so the second run falls off.
            if (run == 1) GameObject.Find("floor").transform.position = new Vector3(-135, -0.5f, 0); // ends at x 15
            run++;
        });
        var log = new StringWriter();
        var stdout = Console.Out;
        // The console is captured so the finish can be checked for writing the level name.
        Console.SetOut(log);
        try
        {
            var ball = Scenes.Ball;
            Host.Frame(20);
            Assert.Equal(0, ball.transform.position.x);
            Scenes.Tap(KeyCode.Space, 0); // released on a frame with no physics step
            Host.Frame();
            Assert.Equal(10, Body.velocity.x);
            Input.SetKey(KeyCode.Space, true);
            Host.Frame();
            // Holding space jumps at 11.5, then one physics step of gravity 25 acts before the
            // check.
            Assert.Equal(11.5f - 25 * Time.fixedDeltaTime, Body.velocity.y, 3);
            Host.Frame();
            Assert.True(Body.velocity.y < 11); // no jump in the air
            Input.SetKey(KeyCode.Space, false);

            Scenes.RunUntil(() => Scenes.BallScript.gameOver);
            // The wall is 1 wide at x 30, so its face is at 29.5 and the ball stops just before
            // it.
            Assert.InRange(ball.transform.position.x, 28, 29.5f);
            Host.Frame();
            Assert.True(GameObject.Find("explode_effect").GetComponent<ParticleSystem>().isPlaying);
            Assert.Equal(1, GameObject.Find("sfx").GetComponent<AudioSource>().volume);
            Assert.NotEqual(ball.transform.position.x, Camera.main.transform.position.x); // shaking
            // The ball and both death counters are checked 119 frames after the crash. By 124
            // frames the scene has been rebuilt with a new ball.
            Host.Frame(118);
            Assert.Same(ball, Scenes.Ball);
            Assert.Equal(1, PlayerPrefs.GetInt("d18"));
            Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
            Host.Frame(5);
            Assert.NotSame(ball, Scenes.Ball);

            Scenes.Tap();
            Scenes.RunUntil(() => Scenes.BallScript.gameOver);
            Assert.True(Scenes.Ball.transform.position.y < -6);
            Host.Frame(125);
            Assert.Equal(2, PlayerPrefs.GetInt("d18"));
            Assert.Equal(2, PlayerPrefs.GetInt("deaths"));

            Scenes.Tap();
            Scenes.RunUntil(() => UI.victoryPanel.activeSelf);
            Assert.True(Scenes.Ball.transform.position.x >= 69.39f);
            Host.Frame(5);
            // 230 is the level's 30 coins (lc18) added to a balance of 200.
            Assert.Equal(230, PlayerPrefs.GetInt("coin"));
            Assert.Equal(12, PlayerPrefs.GetInt("xp"));
            // Finishing changes this level's character from '7' to one between '1' and '4'.
            Assert.InRange(PlayerPrefs.GetString("s")[L], '1', '4');
            Assert.Equal(1, PlayerPrefs.GetInt("complete18"));
            // L01 is reported at 20: the 19 levels already done plus this one.
            Assert.Equal(new[] { ("A01", 100.0), ("A04", 100.0), ("L01", 20.0) }, Social.reports);
            Assert.Contains("level18", log.ToString());
            Input.SetKey(KeyCode.Space, true);
            Host.Frame();
            Assert.Equal("level19", Host.SceneName);
        }
        finally { Console.SetOut(stdout); }

        Input.SetKey(KeyCode.Space, false);
        UnityEngine.SceneManagement.SceneManager.LoadScene(L);
        Host.Frame();
        Scenes.Tap();
        Scenes.RunUntil(() => UI.victoryPanel.activeSelf);
        // Finishing the reloaded level again leaves xp at 12, so the xp is paid once.
        Assert.Equal(12, PlayerPrefs.GetInt("xp"));
    }

    [Fact]
    public void PauseFreezesTheBallAndResumeGivesItsVelocityBack()
    {
        Load();
        Scenes.Tap();
        Host.Frame(10);
        var v = Body.velocity;
        Host.Click(UI.pauseB);
        // After the click and five frames the ball is frozen: its x holds and its velocity is
        // zero.
        Host.Frame(5);
        float x = Scenes.Ball.transform.position.x;
        Host.Frame();
        Assert.Equal(x, Scenes.Ball.transform.position.x);
        Assert.Equal(Vector3.zero, Body.velocity);
        Assert.True(UI.pausePanel.activeSelf);
        Assert.False(UI.pauseB.gameObject.activeSelf);
        Host.Click(UI.resumeB);
        // Resume gives back the velocity the ball had before the pause.
        Assert.Equal(v, Body.velocity);
        Assert.False(UI.pausePanel.activeSelf);

        Input.SetKey(KeyCode.Escape, true); Host.Frame(1, 0); Host.Frame(); // pressed and released on frames with no physics step
        Assert.True(Scenes.BallScript.paused);
        Input.SetKey(KeyCode.Escape, false); Host.Frame(1, 0); Host.Frame();
        // A second escape press resumes the game, and the run speed of 10 is back.
        Input.SetKey(KeyCode.Escape, true); Host.Frame();
        Assert.False(Scenes.BallScript.paused);
        Assert.Equal(10, Body.velocity.x);
    }

    [Fact]
    public void RetryCountsADeathOnlyWhileTheLevelIsNotComplete()
    {
        bool complete = false;
        Load(() => { if (complete) PlayerPrefs.SetString("s", new string('3', 100)); });
        // While the level is not complete, a retry reloads it and counts a death in d18.
        Host.Click(UI.retryB);
        Assert.Equal("level18", Host.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("d18"));
        complete = true;
        // The frame lets the reloaded scene build with complete now true, filling "s" with '3's.
        // The second retry then counts no death.
        Host.Frame();
        Host.Click(UI.retryB);
        Assert.Equal(1, PlayerPrefs.GetInt("d18"));
    }

    [Fact]
    public void TheMapCostsFiveCoinsAndDoesNothingWithFewer()
    {
        Load();
        Host.Click(UI.mapB);
        Assert.True(UI.AdPanel.activeSelf);
        PlayerPrefs.SetInt("coin", 4);
        // With 4 coins, continue changes nothing and the panel stays open.
        Host.Click(UI.continueB);
        Assert.Equal(4, PlayerPrefs.GetInt("coin"));
        Assert.False(Camera.main.GetComponent<camera_script>().free_cam);
        PlayerPrefs.SetInt("coin", 5);
        Host.Click(UI.continueB);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("map18"));
        Assert.True(Camera.main.GetComponent<camera_script>().free_cam);
        Assert.False(UI.AdPanel.activeSelf);
        // Buying the map for 5 coins turns on the free camera and moves the ball to 89.39, 20 past
        // the finish at 69.39.
        Assert.Equal(89.39f, Scenes.Ball.transform.position.x, 3);
    }

    [Fact]
    public void TheProgressBarIsTheWayToTheFinishAndDrainsAfterADeath()
    {
        // The wall at x 50 ends the run before the finish.
        Load(() => Scenes.Cube("wall", 50, 1.5f, 1, 3));
        var bar = GameObject.Find("progress_bar").GetComponent<Slider>();
        Scenes.Tap();
        Host.Frame(100);
        // the bar reads the ball before the frame's physics step of 0.2
        Assert.Equal(Scenes.Ball.transform.position.x - 0.2f, bar.value * 69.39f, 2);
        float last = 0;
        // last keeps the bar's value from the final frame before the death.
        Scenes.RunUntil(() => { if (!Scenes.BallScript.gameOver) last = bar.value; return Scenes.BallScript.gameOver; });
        Host.Frame(59);
        // The bar drains to half of last in 59 frames and to zero by 119.
        Assert.Equal(last / 2, bar.value, 5);
        Host.Frame(60);
        Assert.Equal(0, bar.value, 5);
    }
}
