/*
 * Tests the settings scene: its toggles and sliders load from prefs, changes are written back to
 * prefs and engine settings after a frame, and the confirmed reset clears progress keys while
 * keeping coins and owned skins.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
    static settings Load()
    {
        settings s = null;
        // Index 2 puts filler "scene0" at build index 0, which the back button is expected to
        // load.
        Scenes.Load("settings", 2, () =>
        {
            // The music source is looked up by name in the assertions, where its volume has to
            // follow the musicV pref.
            Scenes.Add<AudioSource>("music");
            s = new GameObject("settings").AddComponent<settings>();
            s.vsync = Scenes.Add<Toggle>("vsync");
            s.qualityToggle = Scenes.Add<Toggle>("quality");
            s.musicV = Scenes.Add<Slider>("musicV");
            s.sfxV = Scenes.Add<Slider>("sfxV");
            // After the reset, "lx2" is expected to hold 15, the entry at index 2 of this list.
            s.levels_xp = new List<int> { 0, 5, 15 };
            // The reset panel starts hidden so that showing and hiding it can be seen.
            Scenes.Fill(s).ResetPanel.SetActive(false);
        });
        return s;
    }

    [Fact]
    public void ControlsLoadAndWriteBackAndResetKeepsCoinsAndSkins()
    {
        // A quality pref of 0 shows the toggle off; turning it on is expected to save and apply
        // quality level 2.
        PlayerPrefs.SetInt("quality", 0); PlayerPrefs.SetInt("vsync", 1);
        PlayerPrefs.SetFloat("musicV", 0.3f); PlayerPrefs.SetFloat("sfxV", 0.6f);
        var s = Load();
        Assert.False(s.qualityToggle.isOn);
        Assert.True(s.vsync.isOn);
        Assert.Equal(0.6f, s.sfxV.value);
        Assert.Equal(0.3f, GameObject.Find("music").GetComponent<AudioSource>().volume);

        s.qualityToggle.isOn = true; s.vsync.isOn = false; s.musicV.value = 0.5f; s.sfxV.value = 0.2f;
        // The changed values are only checked after a frame has run.
        Host.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("quality"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(0, PlayerPrefs.GetInt("vsync"));
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicV"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("sfxV"));
        Assert.Equal(0.5f, GameObject.Find("music").GetComponent<AudioSource>().volume);
        // Turning the toggles back applies quality 0 and vSync 1 again.
        s.qualityToggle.isOn = false; s.vsync.isOn = true;
        Host.Frame();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(1, QualitySettings.vSyncCount);

        // The seeded keys cover progress that the reset must clear and coins and skins that it
        // must keep.
        var keys = new Dictionary<string, int> { ["coin"] = 900, ["have3"] = 1, ["xp"] = 700, ["deaths"] = 12, ["d7"] = 12, ["secret"] = 1, ["spin_best"] = 80, ["lx2"] = 0 };
        foreach (var k in keys) PlayerPrefs.SetInt(k.Key, k.Value);
        PlayerPrefs.SetString("s", "7123");
        Host.Click(s.resetB);
        Assert.True(s.ResetPanel.activeSelf);
        // Answering no hides the panel and leaves "s" untouched.
        Host.Click(s.no);
        Assert.False(s.ResetPanel.activeSelf);
        Assert.Equal("7123", PlayerPrefs.GetString("s"));
        Host.Click(s.resetB);
        // After yes, "s", "secret" and "spin_best" are removed, xp and death counts become 0, and
        // coin and have3 keep their values.
        Host.Click(s.yes);
        Assert.False(s.ResetPanel.activeSelf);
        Assert.False(PlayerPrefs.HasKey("s"));
        Assert.False(PlayerPrefs.HasKey("secret"));
        Assert.False(PlayerPrefs.HasKey("spin_best"));
        foreach (var k in new[] { "xp", "deaths", "d7" }) Assert.Equal(0, PlayerPrefs.GetInt(k));
        Assert.Equal(15, PlayerPrefs.GetInt("lx2"));
        Assert.Equal(900, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("have3"));

        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        Host.Click(s.back);
        Assert.Equal("scene0", Host.SceneName);
    }
}
