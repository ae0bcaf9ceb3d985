/*
 * Tests the shop menu, the skins scene and the trails scene. Purchases have to take the exact
 * price from "coin" and leave an owned and equipped item. A purchase the player can't afford has
 * to leave the prefs as they were and pulse the coin text. The trails list has to follow mouse
 * drags and the wheel, keep moving for a while after release, and stop at both ends. The trails
 * tests build the list's rows by hand, and the accessors find row parts by child order, so the two
 * must stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
    /// <summary>
    /// Passed to the scripts as their two coin colours: a pulse is expected to peak in coin2 and
    /// settle in coin1.
    /// </summary>
    static readonly Color coin1 = Color.white, coin2 = new Color(1, 0, 0);

    /// <summary>
    /// Hides a component's object so that anything active later was shown by the script under test.
    /// </summary>
    static T Off<T>(T c) where T : Component { c.gameObject.SetActive(false); return c; }
    /// <summary>
    /// Parents the component and sets only its local y, which is how the trail rows are stacked 100
    /// apart.
    /// </summary>
    static T Under<T>(T c, GameObject parent, float y = 0) where T : Component
    {
        c.transform.parent = parent.transform;
        c.transform.localPosition = new Vector3(0, y, 0);
        return c;
    }

    /// <summary>Runs frames while the coin text pulses: its largest size and its colour there, then the size and colour it ends at.</summary>
    static (int max, Color peak, int end, Color rest) Pulse(Text t)
    {
        // Samples 30 frames, keeping the largest font size and the colour seen at that frame; the
        // returned end values are those after the last frame.
        int max = 0; Color peak = default;
        for (int i = 0; i < 30; i++) { Host.Frame(); if (t.fontSize > max) { max = t.fontSize; peak = t.color; } }
        return (max, peak, t.fontSize, t.color);
    }

    [Fact]
    public void ShopButtonsAndEscapeLoadTheirScenes()
    {
        Scenes.FirstStartPrefs();
        shop m = null;
        // Index 1 makes "scene0" the build index 0 that back is expected to load.
        Scenes.Load("shop", 1, () => m = Scenes.Fill(new GameObject("shop").AddComponent<shop>()));
        Assert.Equal("200", m.coinText.text);
        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        var scenes = new Dictionary<Button, string> { [m.skinsB] = "skins", [m.trailsB] = "trails", [m.coinB] = "get coin", [m.back] = "scene0" };
        Scenes.ClickEach(scenes);
    }

    static skins LoadSkins(int coin)
    {
        Scenes.FirstStartPrefs();
        PlayerPrefs.SetInt("coin", coin);
        // Skin 0 starts owned.
        PlayerPrefs.SetInt("have0", 1);
        skins k = null;
        Scenes.Load("skins", 1, () =>
        {
            k = new GameObject("skins").AddComponent<skins>();
            k.skinBuyButtons = Enumerable.Range(0, 12).Select(i => Scenes.Button("buy " + i)).ToList();
            k.skinEquipButtons = Enumerable.Range(0, 12).Select(i => Off(Scenes.Button("equip " + i))).ToList();
            k.skinImages = Enumerable.Range(0, 12).Select(i => Off(Scenes.Add<Image>("skin " + i))).ToList();
            k.coin1 = coin1; k.coin2 = coin2;
            // 40 is the resting font size that a pulse is expected to return to.
            Scenes.Fill(k).CoinText.fontSize = 40;
        });
        return k;
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;

    [Fact]
    public void SkinsBuyEquipAndPulseTheCoinTextWhenShort()
    {
        var k = LoadSkins(200);
        // Skin 0 is owned and equipped, so its buy button is hidden and its equip button and image
        // are shown.
        Assert.True(!Shown(k.skinBuyButtons[0]) && Shown(k.skinEquipButtons[0]) && Shown(k.skinImages[0]));
        // Skin 1 costs 50, so 200 becomes 150; the new skin is equipped at once and skin 0's image
        // is hidden.
        Host.Click(k.skinBuyButtons[1]);
        Assert.Equal(150, PlayerPrefs.GetInt("coin"));
        Assert.Equal("150", k.CoinText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("have1"));
        Assert.Equal(1, PlayerPrefs.GetInt("skin"));
        Assert.True(Shown(k.skinImages[1]) && !Shown(k.skinImages[0]));
        Assert.True(!Shown(k.skinBuyButtons[1]) && Shown(k.skinEquipButtons[1]));
        Host.Click(k.skinEquipButtons[0]);
        Assert.Equal(0, PlayerPrefs.GetInt("skin"));
        Assert.True(Shown(k.skinImages[0]) && !Shown(k.skinImages[1]));

        // With 150 coins skin 4 can't be bought: nothing is saved, and the coin text swells to 70
        // to 73 in coin2, then returns to 40 in coin1.
        Host.Click(k.skinBuyButtons[4]);
        Assert.Equal(150, PlayerPrefs.GetInt("coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("have4"));
        var (max, peak, end, rest) = Pulse(k.CoinText);
        Assert.InRange(max, 70, 73);
        Assert.Equal(coin2, peak);
        Assert.Equal(40, end);
        Assert.Equal(coin1, rest);
        Scenes.Escape();
        Assert.Equal("shop", Host.SceneName);
    }

    [Fact]
    public void ASkinNeedsItsFullPrice()
    {
        // Skin 11 costs 1000: 999 coins are refused, and exactly 1000 buys and equips it, leaving
        // 0.
        Host.Click(LoadSkins(999).skinBuyButtons[11]);
        Assert.Equal(999, PlayerPrefs.GetInt("coin"));
        Host.Reset();
        Host.Click(LoadSkins(1000).skinBuyButtons[11]);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(11, PlayerPrefs.GetInt("skin"));
    }

    /// <summary>The list at y 720 (res_y): one row per price (tick, use, buy with its price label), then "last" 1000 below.</summary>
    static trails LoadTrails(int coin, params string[] prices)
    {
        Scenes.FirstStartPrefs();
        PlayerPrefs.SetInt("coin", coin);
        // Trail 0 starts owned.
        PlayerPrefs.SetInt("haveTrail0", 1);
        trails t = null;
        Scenes.Load("trails", 1, () =>
        {
            t = new GameObject("trails").AddComponent<trails>();
            // The list starts at y 720, the res_y that FirstStartPrefs saved.
            t.trailsParent = Scenes.Obj("list", 0, 720);
            for (int i = 0; i < prices.Length; i++)
            {
                // Row i is child i of the list, and inside a row the tick, use and buy come in
                // that order, which Tick, Use and Buy depend on.
                var row = Under(Scenes.Obj("row " + i).transform, t.trailsParent, -100 * i).gameObject;
                Under(Scenes.Obj("tick").transform, row);
                Under(Scenes.Button("use"), row);
                Under(Scenes.Text("price"), Under(Scenes.Button("buy"), row).gameObject).text = prices[i];
            }
            // "last" sits 1000 below the list's origin; the scroll test expects the list to stop
            // where this object reaches y 0.
            t.last = Under(Scenes.Obj("last").transform, t.trailsParent, -1000).gameObject;
            t.scrollSpeed = 30; t.coin1 = coin1; t.coin2 = coin2;
            Scenes.Fill(t).coinText.fontSize = 40;
        });
        return t;
    }

    static GameObject Tick(trails t, int i) => t.trailsParent.transform.GetChild(i).GetChild(0).gameObject;
    static Button Use(trails t, int i) => t.trailsParent.transform.GetChild(i).GetChild(1).GetComponent<Button>();
    static Button Buy(trails t, int i) => t.trailsParent.transform.GetChild(i).GetChild(2).GetComponent<Button>();
    static float Y(trails t) => t.trailsParent.transform.position.y;
    /// <summary>
    /// Sets the button state and the position together, then runs one frame so the script reads
    /// both.
    /// </summary>
    static void Mouse(float y, bool down = true) { Input.SetMouseButton(0, down); Input.mousePosition = new Vector3(0, y, 0); Host.Frame(); }

    [Fact]
    public void TrailsBuyFromTheLabelUseAndScroll()
    {
        var t = LoadTrails(200, "0", "150", "100");
        Assert.True(Tick(t, 0).activeSelf && !Shown(Buy(t, 0)) && Shown(Buy(t, 1)) && !Shown(Use(t, 1)) && !Tick(t, 1).activeSelf);
        // The price comes from the label, so 150 is taken: 200 becomes 50, and the trail is owned
        // and equipped.
        Host.Click(Buy(t, 1));
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("haveTrail1"));
        Assert.Equal(1, PlayerPrefs.GetInt("trail"));
        Assert.True(Tick(t, 1).activeSelf && !Tick(t, 0).activeSelf && Shown(Use(t, 1)) && !Shown(Buy(t, 1)));
        Host.Click(Use(t, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("trail"));
        Assert.True(Tick(t, 0).activeSelf && !Tick(t, 1).activeSelf);

        // Trail 2 costs 100 against 50 coins, so nothing is bought and only the pulse follows.
        Host.Click(Buy(t, 2));
        Assert.Equal(0, PlayerPrefs.GetInt("haveTrail2"));
        var (max, peak, end, rest) = Pulse(t.coinText);
        Assert.True(max >= 70 && peak == coin2 && end == 40 && rest == coin1);
        Assert.Equal("50", t.coinText.text);

        // Pressing at 100 and moving to 160 moves the list by the same 60, from 720 to 780.
        Mouse(100);
        Mouse(160);
        Assert.Equal(780, Y(t), 3);
        // After release the list keeps moving, by 54 and then 48.6, each step 0.9 of the one
        // before: 780, 834, 882.6.
        Mouse(160, false);
        Assert.Equal(834, Y(t), 3);
        Host.Frame();
        Assert.Equal(882.6, Y(t), 3);
    }

    [Fact]
    public void TheListStaysBetweenItsEndsAndTheWheelPushesIt()
    {
        var t = LoadTrails(200, "0", "100");
        // Two frames of wheel -1 move the list up 27, from 720 to 747.
        Input.mouseScrollDelta = new Vector2(0, -1);
        Host.Frame(2);
        Assert.Equal(747, Y(t), 3);
        // Dragging down 400 would go below 720, so the list is held at its start.
        Mouse(500);
        Mouse(100);
        Assert.Equal(720, Y(t), 3);
        // Dragging up 2000 is held at 1000, where "last" (local -1000) reaches y 0.
        Mouse(2100);
        Assert.Equal(1000, Y(t), 3);
        Assert.Equal(0, t.last.transform.position.y, 3);
        Mouse(2100, false);
        // Two frames of wheel +1 move the list back down 27, from 1000 to 973.
        Input.mouseScrollDelta = new Vector2(0, 1);
        Host.Frame(2);
        Assert.Equal(973, Y(t), 3);
    }

    [Fact]
    public void ExactCoinsBuyATrail()
    {
        // The price equals the coins exactly, so the purchase goes through and leaves 0.
        var t = LoadTrails(100, "0", "100");
        Host.Click(Buy(t, 1));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("trail"));
    }
}
