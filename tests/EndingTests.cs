/*
 * Drives the ending scene one frame at a time and checks its timeline: the coin count shown, when
 * the music starts and how loud, the background fade from black to white, the graphics' fades and
 * the switch to scene0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndingTests : EngineTest
{
    [Fact]
    public void TheTimelineFadesInStartsTheMusicAndEndsInSceneZero()
    {
        PlayerPrefs.SetInt("coin", 350);
        PlayerPrefs.SetFloat("musicV", 0.7f);
        ending e = null;
        Scenes.Load("ending", 1, () =>
        {
            Scenes.Add<Camera>("Main Camera");
            Scenes.Add<AudioSource>("music");
            e = new GameObject("ending").AddComponent<ending>();
            e.BackgroundFrom = Color.black; e.BackgroundTo = Color.white;
            // Each public GameObject field gets a new object, a Text for coinText and an Image for
            // the rest, so each one exposes a Graphic colour.
            foreach (var f in typeof(ending).GetFields())
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(e, f.Name == "coinText" ? Scenes.Text(f.Name).gameObject : Scenes.Add<Image>(f.Name).gameObject);
        });
        var music = GameObject.Find("music").GetComponent<AudioSource>();
        Color Of(GameObject g) => g.GetComponent<Graphic>().color;
        Assert.Equal("350", e.coinText.GetComponent<Text>().text);
        // The volume stays 0 until the music starts, then takes the musicV pref of 0.7.
        Assert.Equal(0, music.volume);
        Assert.Equal(Color.black, Camera.main.backgroundColor);
        Host.Frame(384); // c 3.85
        Assert.False(music.isPlaying);
        Host.Frame(10); // c 3.95
        Assert.True(music.isPlaying);
        Assert.Equal(0.7f, music.volume);
        Host.Frame(155); // c 5.5
        Assert.Equal(0.5f, Camera.main.backgroundColor.r, 2);
        Host.Frame(550); // c 11
        Assert.Equal(0.5f, Of(e.image).a, 2);
        Host.Frame(450); // c 15.5
        Assert.Equal(0.5f, Of(e.shop).a, 2);
        Assert.Equal(0.5f, Of(e.coinImage).a, 2);
        // The coin text's RGB is compared with its alpha forced to 0.5, and the alpha is checked
        // on its own on the next line.
        Assert.Equal(new Color(234f / 255, 189f / 255, 14f / 255, 0.5f), Of(e.coinText) with { a = 0.5f });
        Assert.Equal(0.5f, Of(e.coinText).a, 2);
        Host.Frame(145); // c 16.95
        Assert.Equal("ending", Host.SceneName);
        Host.Frame(10);
        Assert.Equal("scene0", Host.SceneName);
    }
}
