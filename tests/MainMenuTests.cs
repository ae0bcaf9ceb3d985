/*
 * Checks main_menu: first-start seeding of PlayerPrefs, the coin, xp and level labels, the music
 * volume, the social and scene buttons, and quitting with exit or escape. Build creates the labels
 * and music source the menu finds by name, fills the menu's fields and sets res and the per-level
 * coin and xp lists. Load runs Build as the "main_menu" scene at index 0. Some tests save prefs
 * before Load to check that the first start keeps them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : EngineTest
{
    static main_menu Build()
    {
        foreach (var t in new[] { "coin", "xp", "playerLevel" }) Scenes.Text(t);
        Scenes.Add<AudioSource>("music");
        var m = Scenes.Fill(new GameObject("menu").AddComponent<main_menu>());
        // The x of res becomes the res_x pref, 640.
        m.res = Scenes.Obj("res", 640, 360);
        // Index 2 of these lists is what the menu saves as lc2 (20) and lx2 (15).
        m.levels_coin = new List<int> { 0, 10, 20 };
        m.levels_xp = new List<int> { 0, 5, 15 };
        return m;
    }

    static main_menu Load()
    {
        main_menu m = null;
        Scenes.Load("main_menu", 0, () => m = Build());
        return m;
    }

    [Fact]
    public void FirstStartSeedsThePrefsAndTheButtonsLoadTheirScenes()
    {
        var m = Load();
        Assert.Equal(200, PlayerPrefs.GetInt("coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("xp"));
        string s = PlayerPrefs.GetString("s");
        Assert.Equal(100, s.Length);
        // First start writes 100 characters, each between '5' and '9'.
        Assert.All(s, c => Assert.InRange(c, '5', '9'));
        Assert.Equal(20, PlayerPrefs.GetInt("lc2"));
        Assert.Equal(15, PlayerPrefs.GetInt("lx2"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("simple_coin"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("inverse_xp"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(1, QualitySettings.vSyncCount);
        Assert.Equal(1f, PlayerPrefs.GetFloat("musicV"));
        Assert.Equal(50, PlayerPrefs.GetInt("life"));
        Assert.Equal(1, PlayerPrefs.GetInt("have0"));
        Assert.Equal(1, PlayerPrefs.GetInt("haveTrail0"));
        Assert.Equal(640, PlayerPrefs.GetInt("res_x"));
        Assert.Equal("200", GameObject.Find("coin").GetComponent<Text>().text);
        Assert.Equal("xp: 0", GameObject.Find("xp").GetComponent<Text>().text);
        Assert.Equal("level: 1", GameObject.Find("playerLevel").GetComponent<Text>().text);

        PlayerPrefs.SetFloat("musicV", 0.4f);
        Host.Frame();
        // A volume changed in prefs reaches the music source within a frame.
        Assert.Equal(0.4f, GameObject.Find("music").GetComponent<AudioSource>().volume);

        Host.Click(m.leaderboardB);
        Host.Click(m.achievmentB);
        Assert.Equal(new[] { "leaderboard", "achievements" }, Social.shown);

        var scenes = new Dictionary<Button, string> { [m.playB] = "mode_select", [m.optionB] = "settings", [m.shopB] = "shop", [m.about] = "about" };
        // ClickEach clicks each button and expects the scene paired with it to load.
        Scenes.ClickEach(scenes);
        Assert.False(Application.quitRequested);
        Host.Click(m.exitB);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapeQuitsButAnEscapeHeldFromModeSelectDoesNot()
    {
        Load();
        Host.AddScene("mode_select", () => Scenes.Fill(new GameObject("modes").AddComponent<mode_select>()));
        SceneManager.LoadScene("mode_select");
        Host.Frame();
        Input.SetKey(KeyCode.Escape, true);
        // Escape still held from mode_select returns to the menu and does not quit. Only a fresh
        // press after release quits.
        Host.Frame(3);
        Assert.Equal("main_menu", Host.SceneName);
        Assert.False(Application.quitRequested);
        Input.SetKey(KeyCode.Escape, false);
        Host.Frame();
        Scenes.Escape();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SavedPrefsStayAndALifeOfZeroBecomesOne()
    {
        PlayerPrefs.SetInt("coin", 35);
        PlayerPrefs.SetInt("xp", 250);
        PlayerPrefs.SetInt("life", 0);
        // The saved string's first four characters survive the menu's start.
        PlayerPrefs.SetString("s", "7" + new string('2', 3) + new string('8', 96));
        Load();
        Assert.Equal(1, PlayerPrefs.GetInt("life"));
        Assert.Equal("35", GameObject.Find("coin").GetComponent<Text>().text);
        Assert.Equal("level: 2", GameObject.Find("playerLevel").GetComponent<Text>().text);
        Assert.Equal("7222", PlayerPrefs.GetString("s").Substring(0, 4));
    }

    [Fact]
    public void SavedAchievementFlagsReachTheSocialService()
    {
        PlayerPrefs.SetInt("ach_secret", 1);
        PlayerPrefs.SetInt("ach_gold", 1);
        PlayerPrefs.SetString("s", "7" + new string('3', 5) + new string('8', 94));
        Load();
        Assert.Contains(("A07", 100.0), Social.reports);
        Assert.Contains(("A10", 100.0), Social.reports);
        // Only the two saved flags are reported, so A08 is not.
        Assert.DoesNotContain(Social.reports, r => r.id == "A08");
        // L01 reports 5.0 for the five '3's after the first character.
        Assert.Contains(("L01", 5.0), Social.reports);
    }
}
