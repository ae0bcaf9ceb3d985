/*
 * Tests the stats scene's texts, built from the saved level digits, death counts and bests, and
 * the static player level derived from "xp".
 */
using UnityEngine;
using Xunit;

public class StatsTests : EngineTest
{
    [Fact]
    public void TextsShowCompletedDeathsScoreAndBests()
    {
        // index 0 is skipped; digits 1-4 count, 5 and above do not
        PlayerPrefs.SetString("s", "1" + "14325" + new string('9', 94));
        // d0 is left out of the total, so deaths come to d3 + d199 = 15 + 5 = 20.
        PlayerPrefs.SetInt("d0", 50);
        PlayerPrefs.SetInt("d3", 15);
        PlayerPrefs.SetInt("d199", 5);
        PlayerPrefs.SetInt("spin_best", 42);
        stats st = null;
        Scenes.Load("stats", 1, () => st = Scenes.Fill(new GameObject("stats").AddComponent<stats>()));
        Assert.Equal("completed: 4", st.completed.text);
        Assert.Equal("deaths: 20", st.deaths.text);
        Assert.Equal("overall score: 163", st.score.text);
        Assert.Equal("spin: 42", st.spin.text);
        // No standard best is saved, so the text shows 0.
        Assert.Equal("normal: 0", st.standard.text);
        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        Host.Click(st.back);
        Assert.Equal("scene0", Host.SceneName);
    }

    [Fact]
    public void EachPlayerLevelCostsAHundredXpMoreThanTheLast()
    {
        // Pairs of xp and expected level: each level starts at 0, 100, 300, 600 and 1000 xp, so
        // the gaps grow by 100 each time.
        var levels = new[] { (0, 1), (99, 1), (100, 2), (299, 2), (300, 3), (599, 3), (600, 4), (1000, 5) };
        foreach (var (xp, level) in levels)
        {
            PlayerPrefs.SetInt("xp", xp);
            Assert.Equal(level, stats.calculate_player_level());
        }
    }
}
