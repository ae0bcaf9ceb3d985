/*
 * Exercises every endless mode. Build makes a mode's script and Load registers its scene; tests
 * then buy runs by clicking, start the ball with taps, and crash or park it by setting its
 * position before running frames. Assertions read the shared PlayerPrefs (coins, xp, run counts,
 * bests), the reported scores and the track built ahead of the ball. The Modes table ties each
 * scene to its run-count prefix, payout-rate prefix, best key and leaderboard, and the per-mode
 * loops call Host.Reset between modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EndlessRunTests : EngineTest
{
    // scene, runs key prefix, coin/xp key prefix, best key, leaderboard
    static readonly (string scene, string runs, string rate, string best, string board)[] Modes =
    {
        ("simple", "simple", "simple", "simple_best", "L02"), ("standard", "normal", "standard", "standard_best", "L03"),
        ("standard harder", "hard", "hard", "harder_best", "L04"), ("pillars", "pillars", "pillars", "pillar_best", "L05"),
        ("crack", "wall", "wall", "crack_best", "L06"), ("invis", "invis", "invis", "invis_best", "L07"),
        ("dark", "dark", "dark", "dark_best", "L08"), ("spin", "spin", "spin", "spin_best", "L09"),
        ("inverse", "inverse", "inverse", "inverse_best", "L10"),
    };

    /// <summary>
    /// The dark mode also gets a Light in sceneLight, and spin gets a camera_rotate on the same
    /// object, since the tests read both; any name not listed builds inverse.
    /// </summary>
    static MonoBehaviour Build(string scene) => scene switch
    {
        "simple" => Scenes.Endless<simple>(),
        "standard" => Scenes.Endless<standard>(),
        "standard harder" => Scenes.Endless<standard_harder>(),
        "pillars" => Scenes.Endless<pillars>(),
        "crack" => Scenes.Endless<crack>(),
        "invis" => Scenes.Endless<invis>(),
        "dark" => With(Scenes.Endless<dark>(), d => d.sceneLight = Scenes.Add<Light>("light")),
        "spin" => With(Scenes.Endless<SpinLevelController>(), s => s.gameObject.AddComponent<camera_rotate>()),
        _ => Scenes.Endless<inverse>(),
    };
    /// <summary>
    /// Runs the action on the object and returns it, so a switch arm can configure the object and
    /// yield it in one expression.
    /// </summary>
    static T With<T>(T t, Action<T> a) { a(t); return t; }

    /// <summary>Loads the mode's scene at build index 61, after the levels; returns its mode script.</summary>
    static MonoBehaviour Load(string scene, Action<MonoBehaviour> setup = null)
    {
        MonoBehaviour m = null;
        Scenes.Load(scene, 61, () => { m = Build(scene); setup?.Invoke(m); });
        return m;
    }

    static Endless E => Camera.main.GetComponent<Endless>();
    static levelsUI UI => Camera.main.GetComponent<levelsUI>();

    /// <summary>Starts the ball and drops it out of its height band at x: a crash there.</summary>
    static void CrashAt(float x)
    {
        Scenes.Tap();
        Scenes.Ball.transform.position = new Vector3(x, -20, 0);
        Host.Frame();
    }

    /// <summary>Places the ball at x on the track's height, at rest, and runs a frame.</summary>
    static void Hold(float x)
    {
        Scenes.Ball.transform.position = new Vector3(x, 1, 0);
        // Zeroing the velocity keeps the ball from moving on during the frame, so each Hold tests
        // exactly the x it is given.
        Scenes.Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frame();
    }

    static int Coin => PlayerPrefs.GetInt("coin");

    [Fact]
    public void ARunIsBoughtPlayedCrashedPaidAndContinued()
    {
        Load("simple");
        PlayerPrefs.SetFloat("simple_coin", 20);
        PlayerPrefs.SetFloat("simple_xp", 0.5f);
        PlayerPrefs.SetInt("simple_best", 100);
        SceneManager.LoadScene("simple");
        Host.Frame();
        // With no runs yet the normal price is 2 and heavy is 5 (2 × 2.5); the expected texts keep
        // their trailing spaces.
        Assert.Equal("play for 2     ", UI.normalText.text);
        Assert.Equal("play for 5    ", UI.heavyText.text);
        Assert.Equal("best: 100", UI.best.text);
        Assert.True(Scenes.BallScript.jumpDisable);

        Host.Click(UI.normalB);
        Host.Frame();
        // 198 = 200 - 2, so the asserts assume a starting balance of 200 coins.
        Assert.Equal(198, Coin);
        Assert.Equal(1, PlayerPrefs.GetInt("simple_runs"));
        Assert.False(UI.ModePanel.activeSelf);
        Assert.False(Scenes.BallScript.jumpDisable);

        Scenes.Cube("wall", 250, 2, 1, 2);
        Scenes.Tap();
        Host.Frame(100);
        Assert.Equal("score: " + (int)Scenes.Ball.transform.position.x, UI.total_distance.text);
        Scenes.RunUntil(() => Scenes.BallScript.gameOver, 2000);
        Host.Frame();
        float x = Scenes.Ball.transform.position.x;
        Assert.InRange(x, 240, 250);
        // The payout is (x/100)² times simple_coin; at x 245 that is 2.45² × 20 = 120.05,
        // truncated to 120. The xp is 0.5 × (x - 100), where 100 is the old best, which gives 72.
        int coins = (int)(x / 100 * (x / 100) * 20);
        Assert.True(UI.gameoverPanel.activeSelf);
        Assert.Equal("+ " + coins, UI.rewardText.text);
        Assert.Equal(198 + coins, Coin);
        Assert.Equal((int)(0.5f * ((int)x - 100)), PlayerPrefs.GetInt("xp"));
        Assert.Equal((int)x, PlayerPrefs.GetInt("simple_best"));
        Assert.Contains(("L02", (double)(int)x), Social.reports);
        Assert.Contains(("A10", 100.0), Social.reports);
        Assert.Equal(1, PlayerPrefs.GetInt("ach_gold"));

        Host.Click(UI.continueB);
        Assert.False(UI.continueB.interactable);
        Host.Frame(60);
        Assert.False(UI.gameoverPanel.activeSelf);
        Assert.Equal(-100, Scenes.Ball.transform.position.y, 1); // landed on the fresh straight
        Scenes.Cube("wall2", x + 30, -99, 1, 2);
        Scenes.Tap();
        Scenes.RunUntil(() => Scenes.BallScript.gameOver, 500);
        Host.Frame();
        float x2 = Scenes.Ball.transform.position.x;
        Assert.InRange(x2, x + 20, x + 30);
        // Only the payout for the total distance x2 is expected on top of 198, not the first run's
        // payout as well.
        Assert.Equal(198 + (int)(x2 / 100 * (x2 / 100) * 20), Coin);

        Host.Frame(20);
        Input.SetKey(KeyCode.Return, true);
        Host.Frame();
        Assert.Equal("simple", Host.SceneName);
        Host.Frame();
        Host.Click(UI.exitB2);
        Assert.Equal("endless_select", Host.SceneName);
    }

    [Fact]
    public void ThePriceRisesEveryTenRunsFromTwoToSeven()
    {
        Load("simple");
        // Ten runs or fewer cost 2, and each further ten adds 1 (11 → 3, 21 → 4), up to 7. Heavy
        // is (int)(price × 2.5), so a price of 3 gives 7.
        foreach (var (runs, price) in new[] { (10, 2), (11, 3), (20, 3), (21, 4), (31, 5), (41, 6), (50, 6), (51, 7), (400, 7) })
        {
            PlayerPrefs.SetInt("simple_runs", runs);
            SceneManager.LoadScene("simple");
            Host.Frame();
            Assert.Equal($"play for {price}     ", UI.normalText.text);
            Assert.Equal($"play for {(int)(price * 2.5f)}    ", UI.heavyText.text);
        }
    }

    [Fact]
    public void PracticePaysNothingAndHeavyNeedsTwoAndAHalfPricesAndPaysDouble()
    {
        Load("simple");
        PlayerPrefs.SetFloat("simple_coin", 1);
        PlayerPrefs.SetInt("coin", 4);
        // Heavy costs (int)(2 × 2.5) = 5, more than the 4 coins held, so nothing is paid and the
        // shortage text shows.
        Host.Click(UI.heavyB);
        Assert.True(UI.notCoinText.gameObject.activeSelf);
        Assert.True(UI.ModePanel.activeSelf);
        Assert.Equal(4, Coin);
        PlayerPrefs.SetInt("coin", 1);
        // With 1 coin against a price of 2 the run is still bought and the balance reads 0.
        Host.Click(UI.normalB);
        Assert.Equal(0, Coin);
        Assert.Equal(1, PlayerPrefs.GetInt("simple_runs"));

        SceneManager.LoadScene("simple");
        Host.Frame();
        Assert.False(UI.notCoinText.gameObject.activeSelf);
        PlayerPrefs.SetInt("coin", 5);
        Host.Click(UI.heavyB);
        Assert.Equal(0, Coin);
        Assert.Equal(2, PlayerPrefs.GetInt("simple_runs"));
        CrashAt(300);
        // Heavy pays double: (300/100)² × 1 = 9, so the balance goes from 0 to 18.
        Assert.Equal(2 * 9, Coin);

        SceneManager.LoadScene("simple");
        Host.Frame();
        Host.Click(UI.practiceB);
        CrashAt(300);
        Assert.Equal(18, Coin);
        Assert.Equal(2, PlayerPrefs.GetInt("simple_runs"));
    }

    [Fact]
    public void EachModeReadsAndWritesItsOwnKeys()
    {
        foreach (var mode in Modes)
        {
            Host.Reset();
            Load(mode.scene);
            PlayerPrefs.SetFloat(mode.rate + "_coin", 1);
            PlayerPrefs.SetFloat(mode.rate + "_xp", 1);
            Host.Click(UI.normalB);
            CrashAt(200);
            Assert.Equal(1, PlayerPrefs.GetInt(mode.runs + "_runs"));
            // At x 200 with a rate of 1 the payout is (200/100)² × 1 = 4; xp, best and the board
            // all take 200, as with no earlier best.
            Assert.Equal(200 - 2 + 4, Coin);
            Assert.Equal(200, PlayerPrefs.GetInt("xp"));
            Assert.Equal(200, PlayerPrefs.GetInt(mode.best));
            Assert.Contains((mode.board, 200.0), Social.reports);
        }
    }

    static List<T> Fields<T>(MonoBehaviour m) => m.GetType().GetFields().Where(f => f.FieldType == typeof(T)).Select(f => (T)f.GetValue(m)).ToList();

    /// <summary>Gives every material and colour of the mode script its own shade, in field order.</summary>
    static void Paint(MonoBehaviour m)
    {
        var mats = Fields<Material>(m);
        for (int i = 0; i < mats.Count; i++) mats[i].color = new Color(i / 10f, 0, 0);
        var skies = m.GetType().GetFields().Where(f => f.FieldType == typeof(Color)).ToList();
        for (int i = 0; i < skies.Count; i++) skies[i].SetValue(m, new Color(0, i / 10f, 0));
    }

    /// <summary>
    /// Only red and green are compared, the two channels Paint varies, and their differences must
    /// sum to less than 0.05.
    /// </summary>
    static void Near(Color a, Color b) => Assert.True(Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) < 0.05f, $"{a} {b}");

    [Fact]
    public void EveryModeKeepsTheTrackAheadOfTheBallAndColoursItByPosition()
    {
        foreach (var mode in Modes)
        {
            Host.Reset();
            var m = Load(mode.scene, Paint);
            var mats = Fields<Material>(m);
            var skies = Fields<Color>(m);
            float x = 1;
            // x runs 1, 3, … 1299. Each step parks the ball and expects the track's end to be 30
            // to 61 ahead, with 2 to 22 generated pieces in existence.
            for (; x < 1300; x += 2)
            {
                Hold(x);
                Assert.InRange(E.end.x - x, 30, 61);
                int pieces = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(g => g.name == "segment(Clone)" || g.name == "cube(Clone)");
                Assert.InRange(pieces, 2, 22);
                if (x > 1 || m is invis) continue;
                // At x 1 the first material, the one coloured by position, should show the second
                // material's shade, and the background should show the first sky colour.
                Near(mats[1].color, mats[0].color);
                if (skies.Count > 0) Near(skies[0], Camera.main.backgroundColor);
                // The dark light's range starts at 17 + 599/45, about 30.3, and is 17 by the end.
                if (m is dark d0) Assert.Equal(17 + 599 / 45f, d0.sceneLight.range, 3);
            }
            // The loop leaves x at 1301, so this steps back to 1299, the last position held; the
            // spin speed expected there is 0.2 + 1299/1500 = 1.066.
            x -= 2;
            if (m is dark d) Assert.Equal(17, d.sceneLight.range);
            if (m is SpinLevelController) Assert.Equal(0.2f + x / 1500, Camera.main.GetComponent<camera_rotate>().speed, 4);
            // Invis is left out of the colour checks, because its colours are covered by the next
            // test.
            if (m is invis) continue;
            // By the end the live material shows the last material's shade, and the background
            // shows the last sky colour.
            Near(mats[^1].color, mats[0].color);
            if (skies.Count > 0) Near(skies[^1], Camera.main.backgroundColor);
        }
    }

    [Fact]
    public void TheInvisibleCycleComesSoonerFurtherOn()
    {
        foreach (var (x, faded) in new[] { (50f, false), (700f, true) })
        {
            Host.Reset();
            var m = (invis)Load("invis", Paint);
            Scenes.Tap();
            // The ball is held still for 240 frames: at x 50 the visible colour still matches the
            // fade source, while at 700 it has moved away.
            for (int i = 0; i < 240; i++) Hold(x);
            Assert.Equal(faded, m.VisibleMaterial.color != m.FadeFromMaterial.color);
        }
    }
}
