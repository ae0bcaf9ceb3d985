using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectMenuTests : EngineTest
{
    /// <summary>Level digits of "s": the given levels completed ('2'), the rest not ('7').</summary>
    static string Done(params int[] levels)
    {
        // The string index is the level number, so Done(3) puts '2' at index 3 and leaves index 0
        // and every other digit at '7'.
        var c = new string('7', 100).ToCharArray();
        foreach (int l in levels) c[l] = '2';
        return new string(c);
    }
    /// <summary>
    /// Marks levels 1 to count as completed; First(0) takes an empty range and leaves all 100
    /// digits at '7'.
    /// </summary>
    static string First(int count) => Done(Enumerable.Range(1, count).ToArray());

    static void Prefs(string s, int secret)
    {
        // This must come before "s" is written, because FirstStartPrefs returns at once when "s"
        // already exists and the coin count of 200 would then never be set.
        Scenes.FirstStartPrefs();
        PlayerPrefs.SetString("s", s);
        PlayerPrefs.SetInt("secret", secret);
    }

    [Fact]
    public void ModeSelectButtonsAndEscapeLoadTheirScenes()
    {
        Scenes.FirstStartPrefs();
        mode_select m = null;
        // Build index 1 makes "scene0" the only filler, so the back button, which the test expects
        // to load build index 0, lands on "scene0", while Escape loads "main_menu" by name.
        Scenes.Load("mode_select", 1, () => m = Scenes.Fill(new GameObject("modes").AddComponent<mode_select>()));
        // 200 is the coin count FirstStartPrefs saved.
        Assert.Equal("200", m.coinText.text);
        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        var scenes = new Dictionary<Button, string> { [m.levelsB] = "level_select", [m.endlessB] = "endless_select", [m.multiB] = "multi", [m.back] = "scene0" };
        Scenes.ClickEach(scenes);
    }

    /// <summary>
    /// Filled by each LoadLevels call: markers[i] is "c (i+1)", the completion marker of level i+1,
    /// so markers[2] belongs to level 3.
    /// </summary>
    static List<GameObject> markers;

    static level_select LoadLevels(string s, int secret = 0, int page = 0)
    {
        Prefs(s, secret);
        PlayerPrefs.SetInt("page", page);
        level_select ls = null;
        // Index 6 registers fillers scene0 to scene5, so level button 5 can be checked by the
        // filler name it loads.
        Scenes.Load("level_select", 6, () =>
        {
            markers = Enumerable.Range(1, 60).Select(i => Scenes.Obj("c (" + i + ")")).ToList();
            ls = new GameObject("levels").AddComponent<level_select>();
            // 61 buttons so that index n is level n's button; index 0 is also used, and the test
            // expects it to go back to mode_select.
            ls.buttons = Enumerable.Range(0, 61).Select(i => Scenes.Button("level " + i)).ToList();
            // The page assertions put page n's ch at x = -(n - 1) * 100, the same distance as this
            // object's x of 100.
            ls.res = Scenes.Obj("res", 100, 50);
            Scenes.Fill(ls);
            // Starting hidden means any of these found active afterwards was switched on by
            // level_select.
            foreach (var t in new[] { ls.t1, ls.t2, ls.LoadingText }) t.gameObject.SetActive(false);
        });
        return ls;
    }

    [Fact]
    public void LevelSelectMarksCompletedLevelsSlidesPagesAndLoadsALevel()
    {
        var ls = LoadLevels(Done(3));
        Assert.True(markers[2].activeSelf);
        Assert.False(markers[3].activeSelf);
        Assert.Equal("200", ls.coinText.text);
        // Click reports false here because the left arrow can't act on the first page.
        Assert.False(Host.Click(ls.left));
        Host.Click(ls.right);
        // 60 frames give the slide time to settle before its end position and the saved page are
        // checked.
        Host.Frame(60);
        Assert.Equal(-100, ls.ch.transform.position.x, 1);
        Assert.Equal(2, PlayerPrefs.GetInt("page"));
        Host.Click(ls.left);
        Host.Frame(60);
        Assert.Equal(0, ls.ch.transform.position.x, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("page"));
        Scenes.Escape();
        Assert.Equal("mode_select", Host.SceneName);
        // Button 5 loads build index 5, the filler "scene5", and shows the loading text on the
        // way.
        Host.Click(ls.buttons[5]);
        Assert.Equal("scene5", Host.SceneName);
        Assert.True(ls.LoadingText.gameObject.activeSelf);
        Host.Click(ls.buttons[0]);
        Assert.Equal("mode_select", Host.SceneName);
    }

    [Fact]
    public void ASavedPageIsRestoredAndTheLastPageStopsRight()
    {
        // The saved page 3 puts ch at -200 without running a frame, and First(30) opens page 3, so
        // the right arrow has no page to go to.
        var ls = LoadLevels(First(30), page: 3);
        Assert.Equal(-200, ls.ch.transform.position.x, 1);
        Assert.False(Host.Click(ls.right));
        Assert.True(Host.Click(ls.left));
        Host.Frame(60);
        Assert.Equal(-100, ls.ch.transform.position.x, 1);
    }

    [Fact]
    public void PagesTwoAndThreeUnlockAt14And30CompletedOrWithTheSecret()
    {
        // Each case lists the "s" string, the secret flag and whether pages 2 and 3 should open:
        // page 2 needs 14 completed levels, page 3 needs 30, and secret 1 opens both with none
        // completed.
        foreach (var (s, secret, open2, open3) in new[] { (First(13), 0, false, false), (First(14), 0, true, false),
            (First(29), 0, true, false), (First(30), 0, true, true), (First(0), 1, true, true) })
        {
            // Clears scenes, objects and prefs left over from the previous case.
            Host.Reset();
            var ls = LoadLevels(s, secret);
            // Buttons 1 to 20 form page 1, 21 to 40 page 2 and 41 to 60 page 3; each page is
            // checked at its first and last button, and t1 and t2 are expected to show exactly
            // while their page is locked.
            Assert.True(ls.buttons[20].interactable);
            Assert.Equal(open2, ls.buttons[21].interactable && ls.buttons[40].interactable);
            Assert.Equal(!open2, ls.t1.gameObject.activeSelf);
            Assert.Equal(open3, ls.buttons[41].interactable && ls.buttons[60].interactable);
            Assert.Equal(!open3, ls.t2.gameObject.activeSelf);
        }
    }

    static endless_select LoadEndless(string s, int secret = 0)
    {
        Prefs(s, secret);
        endless_select e = null;
        // Index 2 registers fillers scene0 and scene1 ahead of the scene under test.
        Scenes.Load("endless_select", 2, () =>
        {
            e = Scenes.Fill(new GameObject("endless").AddComponent<endless_select>());
            foreach (var v in Variants(e)) v.lockT.gameObject.SetActive(false);
        });
        return e;
    }

    /// <summary>
    /// One row per endless variant: its button, its lock text, the level whose completion opens it,
    /// and the scene name it loads.
    /// </summary>
    static (Button b, Text lockT, int level, string scene)[] Variants(endless_select e) => new[] {
        (e.simpleB, e.simpleT, 12, "simple"), (e.standardB, e.standardT, 19, "standard"),
        (e.harderB, e.hardT, 39, "standard harder"), (e.pillarsB, e.pillarT, 14, "pillars"),
        (e.darkB, e.darkT, 49, "dark"), (e.invisB, e.invisibleT, 34, "invis"), (e.crackB, e.wallT, 48, "crack"),
        (e.spinB, e.spinT, 53, "spin"), (e.inverseB, e.inverseT, 54, "inverse") };

    [Fact]
    public void EndlessSelectLoadsEachOpenVariant()
    {
        // First(60) completes every paired level, the highest being 54, so every variant is open.
        var e = LoadEndless(First(60));
        Assert.Equal("200", e.coinText.text);
        Scenes.Escape();
        Assert.Equal("mode_select", Host.SceneName);
        foreach (var v in Variants(e))
        {
            Assert.True(Host.Click(v.b));
            Assert.Equal(v.scene, Host.SceneName);
        }
        Host.Click(e.back);
        Assert.Equal("mode_select", Host.SceneName);
    }

    [Fact]
    public void EachVariantOpensWithItsPairedLevelOnlyOrWithTheSecret()
    {
        // The paired levels are all different, so completing just one of them must open exactly
        // its own variant and leave the other eight locked.
        foreach (int level in new[] { 12, 19, 39, 14, 49, 34, 48, 53, 54 })
        {
            Host.Reset();
            foreach (var v in Variants(LoadEndless(Done(level))))
            {
                Assert.Equal(v.level == level, v.b.interactable);
                Assert.Equal(v.level != level, v.lockT.gameObject.activeSelf);
            }
        }
        Host.Reset();
        // With secret 1 every variant opens even though no level is completed.
        Assert.All(Variants(LoadEndless(First(0), 1)), v => Assert.True(v.b.interactable && !v.lockT.gameObject.activeSelf));
    }
}
