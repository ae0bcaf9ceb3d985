/*
 * Builds the about and credits scenes by hand and checks, through clicks, escape presses and
 * frame-by-frame drags, the one-time coin reward, the back and escape targets and the momentum
 * scrolling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AboutCreditsTests : EngineTest
{
    /// <summary>
    /// The content starts at y 720 with the last item 2000 below it, so the scroll range checked
    /// below runs from 720 to 2000.
    /// </summary>
    static about Load()
    {
        about a = null;
        Scenes.Load("about", 4, () =>
        {
            a = Scenes.Fill(new GameObject("about").AddComponent<about>());
            a.ScrollContent.transform.position = new Vector3(0, 720, 0);
            a.last.transform.parent = a.ScrollContent.transform;
            a.last.transform.localPosition = new Vector3(0, -2000, 0);
        });
        return a;
    }

    static float Drag(about a, params float[] ys)
    {
        Input.SetMouseButton(0, true);
        foreach (var y in ys) { Input.mousePosition = new Vector3(0, y, 0); Host.Frame(); }
        // The button is released without running a frame, so any momentum shows only in the
        // caller's later frames.
        Input.SetMouseButton(0, false);
        return a.ScrollContent.transform.position.y;
    }

    [Fact]
    public void OnlyTheTenthTapOnMadPaysOnceEver()
    {
        PlayerPrefs.SetInt("coin", 200);
        PlayerPrefs.SetInt("res_y", 720);
        var a = Load();
        // The tenth tap adds 3000, and taps after it add nothing, even after the scene is
        // reloaded.
        for (int i = 0; i < 9; i++) Host.Click(a.mad);
        Assert.Equal(200, PlayerPrefs.GetInt("coin"));
        Host.Click(a.mad);
        Assert.Equal(3200, PlayerPrefs.GetInt("coin"));
        for (int i = 0; i < 15; i++) Host.Click(a.mad);
        SceneManager.LoadScene("about");
        Host.Frame();
        a = GameObject.Find("about").GetComponent<about>();
        for (int i = 0; i < 10; i++) Host.Click(a.mad);
        Assert.Equal(3200, PlayerPrefs.GetInt("coin"));
        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        Host.Click(a.back);
        Assert.Equal("scene0", Host.SceneName);
    }

    [Fact]
    public void DragScrollsWithMomentumBetweenResYAndTheLastItem()
    {
        PlayerPrefs.SetInt("res_y", 720);
        var a = Load();
        // A 60-pixel drag gives 780; each later step is 0.9 of the last (54, then 48.6), levelling
        // off at 780 + 540 = 1320.
        Assert.Equal(780, Drag(a, 100, 160), 3);
        Host.Frame();
        Assert.Equal(834, a.ScrollContent.transform.position.y, 3);
        Host.Frame();
        Assert.Equal(882.6f, a.ScrollContent.transform.position.y, 3);
        Host.Frame(100);
        Assert.Equal(1320, a.ScrollContent.transform.position.y, 1);
        // The content is clamped at 720 going down and at 2000 going up, where the last item
        // reaches world y 0.
        Assert.Equal(720, Drag(a, 1000, 0), 3);
        Assert.Equal(2000, Drag(a, 0, 3000), 3);
        Assert.Equal(0, a.last.transform.position.y, 3);
    }

    [Fact]
    public void CreditsBackAndEscape()
    {
        credits c = null;
        Scenes.Load("credits", 5, () => c = Scenes.Fill(new GameObject("credits").AddComponent<credits>()));
        Scenes.Escape();
        Assert.Equal("main_menu", Host.SceneName);
        Host.Click(c.back);
        Assert.Equal("scene0", Host.SceneName);
    }
}
