/*
 * Checks the older endless scene and the older ball script, ball_script2. BuildEndlessUI builds on
 * Scenes.Endless<simple>. It switches levelsUI off and points its fields at the scene's pause,
 * continue, panels, score and reward text, then adds endlessUI. The first test walks the UI in
 * order: price labels, pause and resume, continue after a fall, paid and unpaid runs, then the
 * exit and retry buttons. The second builds a small scene by hand and runs ball_script2 through
 * starting, rolling, jumping, crashing and a victory.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OldEndlessTests : EngineTest
{
    /// <summary>
    /// The older endless scene: endlessUI on the camera, its "retryB" and "RewardText", and levelsUI kept
    /// switched off, its fields holding the panels that ball_script and Endless reach through it.
    /// </summary>
    static endlessUI BuildEndlessUI()
    {
        Scenes.Endless<simple>();
        var cam = Camera.main.gameObject;
        var ui = cam.GetComponent<levelsUI>();
        ui.enabled = false;
        ui.pauseB = GameObject.Find("pause").GetComponent<Button>();
        ui.continueB = GameObject.Find("continue").GetComponent<Button>();
        ui.pausePanel = GameObject.Find("Panel_pause");
        ui.gameoverPanel = GameObject.Find("Panel_gameover");
        ui.total_distance = GameObject.Find("score").GetComponent<Text>();
        ui.rewardText = Scenes.Text("RewardText");
        Scenes.Button("retryB");
        return cam.AddComponent<endlessUI>();
    }

    [Fact]
    public void EndlessUIButtonsActAndItsLabelsShowThePrices()
    {
        endlessUI u = null;
        Scenes.FirstStartPrefs();
        PlayerPrefs.SetInt("simple_best", 42);
        PlayerPrefs.SetInt("simple_runs", 15);
        // The scene index 61 is the one retry counts deaths under, as d61.
        Scenes.Load("simple", 61, () => u = BuildEndlessUI());
        // The labels are compared exactly, trailing spaces included.
        Assert.Equal("play for 3     ", u.normalText.text);
        Assert.Equal("play for 7    ", u.heavyText.text);
        Assert.Equal("best: 42", u.best.text);
        Assert.False(u.pausePanel.activeSelf);

        Host.Click(u.pauseB);
        Assert.True(Scenes.BallScript.paused);
        Assert.True(u.pausePanel.activeSelf);
        Host.Click(u.resumeB);
        Assert.False(Scenes.BallScript.paused);

        Scenes.Tap();
        // Placing the ball at y -20 makes it fall, and one frame shows the game over panel.
        Scenes.Ball.transform.position = new Vector3(50, -20, 0);
        Host.Frame();
        Assert.True(u.gameoverPanel.activeSelf);
        Host.Click(u.continueB);
        Assert.False(Scenes.BallScript.gameOver);
        // After continue the run goes on with the ball near y -120.
        Assert.InRange(Scenes.Ball.transform.position.y, -121, -119);

        PlayerPrefs.SetInt("coin", 10);
        Host.Click(u.normalB);
        // A normal run costs 3 (10 to 7) and a heavy run 7 (7 to 0). Each paid run adds one to
        // simple_runs, from 15 to 17.
        Assert.Equal(7, PlayerPrefs.GetInt("coin"));
        Assert.False(u.ModePanel.activeSelf);
        Host.Click(u.heavyB);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(17, PlayerPrefs.GetInt("simple_runs"));
        Assert.Equal("heavy", Camera.main.GetComponent<Endless>().mode);
        Host.Click(u.practiceB);
        Assert.Equal("practice", Camera.main.GetComponent<Endless>().mode);

        // With no coins left, both paid modes send the player to "get coin" and count no run.
        foreach (var b in new[] { u.normalB, u.heavyB })
        {
            Host.Click(b);
            Assert.Equal("get coin", Host.SceneName);
            Assert.Equal(17, PlayerPrefs.GetInt("simple_runs"));
        }
        Host.Click(u.exitB);
        Assert.Equal("level_select", Host.SceneName);
        Host.Click(u.exitB2);
        Assert.Equal("endless_select", Host.SceneName);
        Host.Click(u.retryB2);
        Assert.Equal("simple", Host.SceneName);
        Host.Click(u.exitB);
        // Retry reloads "simple" and counts a death in d61.
        Host.Click(u.retryB);
        Assert.Equal("simple", Host.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("d61"));
    }

    [Fact]
    public void OldBallStartsRollsJumpsCrashesAndFreezesAtVictory()
    {
        ball_script2 b = null;
        Scenes.Load("old", 0, () =>
        {
            Scenes.FirstStartPrefs();
            var ball = Scenes.Obj("ball", 0, 0.5f);
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<Collider>();
            Scenes.Add<ParticleSystem>("explode_effect");
            Scenes.Cube("floor", 145, -0.5f, 300, 1);
            Scenes.Cube("wall", 30, 1.5f, 1, 3);
            var cam = Scenes.Add<Camera>("Main Camera").gameObject;
            cam.AddComponent<camera_script>();
            b = ball.AddComponent<ball_script2>();
            b.speed = 10; b.gravity = -25; b.cam = cam;
            // toMaterial is black, and the ground material is expected to turn black after the
            // crash.
            Scenes.Fill(b).toMaterial.color = Color.black;
        });
        var t = b.transform;
        Host.Frame(10);
        Assert.Equal(0, t.position.x);
        Assert.False(b.started);

        Scenes.Tap(KeyCode.Space, 0); // released on a frame with no physics step
        Host.Frame();
        Assert.True(b.started);
        Host.Frame(50);
        // 50 frames at speed 10 with a 0.02 step cover about 10 units.
        Assert.InRange(t.position.x, 10, 11);
        Assert.Equal(0.5f, t.position.y, 2);

        Input.SetKey(KeyCode.Space, true);
        Host.Frame(10);
        Input.SetKey(KeyCode.Space, false);
        Assert.True(t.position.y > 1.5f);
        Scenes.RunUntil(() => b.gameOver, 200);
        Assert.InRange(t.position.x, 28, 29.5f);
        var at = t.position;
        Host.Frame(30);
        // After the crash the ball stays where it stopped.
        Assert.Equal(at, t.position);
        Assert.True(GameObject.Find("explode_effect").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(Color.black, b.groundMaterial.color);

        UnityEngine.SceneManagement.SceneManager.LoadScene("old");
        Host.Frame();
        Scenes.Tap();
        ball_script2.victory = true;
        Host.Frame(20);
        Assert.False(b.started);
        // With the static victory flag set, the ball stops and is no longer started, having moved
        // only 0.1 to 0.5 after the tap.
        Assert.InRange(b.transform.position.x, 0.1f, 0.5f);
    }
}
