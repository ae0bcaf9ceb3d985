using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts on a fresh engine stand-in: no objects, scenes, prefs or input.</summary>
public abstract class EngineTest
{
    protected EngineTest() { Host.Reset(); }
}

/// <summary>
/// The scene builders the tests need: building a scene is the engine's part, played by the test.
/// </summary>
public static class Scenes
{
    public static void Escape() { Input.SetKey(KeyCode.Escape, true); Host.Frame(); Input.SetKey(KeyCode.Escape, false); }

    public static void ClickEach(Dictionary<Button, string> scenes)
    {
        foreach (var pair in scenes)
        {
            Host.Click(pair.Key);
            Xunit.Assert.Equal(pair.Value, Host.SceneName);
        }
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
    public static Button Button(string name) => Add<Button>(name);
    public static Text Text(string name) => Add<Text>(name);

    /// <summary>A box with a collider, centred at (x, y) with the given size.</summary>
    public static GameObject Cube(string name, float x, float y, float sx, float sy)
    {
        var g = Obj(name, x, y);
        g.transform.localScale = new Vector3(sx, sy, 1);
        g.AddComponent<Collider>();
        return g;
    }

    /// <summary>Sets every public field of the script that is still null: materials, texts, buttons and objects.</summary>
    public static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(script) != null) continue;
            object v = null;
            if (f.FieldType == typeof(Material)) { var m = new Material { color = Color.white }; m.SetColor("_EmissionColor", Color.white); v = m; }
            else if (f.FieldType == typeof(GameObject)) v = Obj(f.Name);
            else if (f.FieldType == typeof(Text)) v = Text(f.Name);
            else if (f.FieldType == typeof(Button)) v = Button(f.Name);
            else if (f.FieldType == typeof(List<Material>)) v = new List<Material> { new Material() };
            else if (f.FieldType == typeof(List<GameObject>)) v = new List<GameObject>();
            if (v != null) f.SetValue(script, v);
        }
        return script;
    }

    /// <summary>The prefs main_menu leaves on a first start, where not saved already: every level not completed.</summary>
    public static void FirstStartPrefs()
    {
        if (PlayerPrefs.HasKey("s")) return;
        PlayerPrefs.SetString("s", new string('7', 100));
        PlayerPrefs.SetInt("coin", 200);
        PlayerPrefs.SetInt("res_x", 1280);
        PlayerPrefs.SetInt("res_y", 720);
        PlayerPrefs.SetFloat("musicV", 1);
        PlayerPrefs.SetFloat("sfxV", 1);
    }

    /// <summary>Registers scenes 0 .. index - 1 as empty ones, then the scene under test, and loads it.</summary>
    public static void Load(string name, int index, Action build)
    {
        for (int i = 0; i < index; i++) Host.AddScene("scene" + i, () => { });
        Host.AddScene(name, build);
        SceneManager.LoadScene(index);
        Host.Frame();
    }

    /// <summary>A level scene: ball on a floor from x -5 to 295, the camera with camera_script and levelsUI, the UI, and "Cube finish".</summary>
    public static void Level(float finishX = 100)
    {
        Common("Main Camera");
        var cam = Camera.main.gameObject;
        cam.AddComponent<camera_script>();
        cam.AddComponent<levelsUI>().uiMode = levelsUI.UIMode.level;
        foreach (var b in new[] { "next", "map" }) Button(b);
        foreach (var t in new[] { "level_text", "death_text", "AdText" }) Text(t);
        Obj("Panel_victory"); Obj("Panel_ad");
        Obj("Cube finish", finishX, 0.5f);
        Add<Slider>("progress_bar").gameObject.AddComponent<progress_bar>();
    }

    /// <summary>
    /// An endless scene: "Camera Endless" with camera_script, Endless, levelsUI in endless mode and the
    /// mode script T, a straight "cube" prefab and one segment prefab whose last child marks its end.
    /// </summary>
    public static T Endless<T>() where T : MonoBehaviour, new()
    {
        Common("Camera Endless");
        Ball.transform.position = new Vector3(1, 1, 0); // on the first straight, which Endless lays with its top at 0.5
        var cam = Camera.main.gameObject;
        cam.AddComponent<camera_script>();
        var e = cam.AddComponent<Endless>();
        e.cube = Host.Prefab(Cube("cube", 0, -0.5f, 1, 1));
        cam.AddComponent<levelsUI>().uiMode = levelsUI.UIMode.endless;
        foreach (var b in new[] { "PracticeButton", "normalButton", "heavyButton" }) Button(b);
        foreach (var t in new[] { "GameOverText", "NormalBdesc", "heavyBdesc", "not_coin", "best", "score" }) Text(t);
        Obj("Panel_gameover"); Obj("Panel_mode");
        var mode = Fill(cam.AddComponent<T>());
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(List<GameObject>)))
            f.SetValue(mode, new List<GameObject> { Segment() });
        return mode;
    }

    /// <summary>A segment prefab: a 10-long floor, a pillar child first and an end marker child last.</summary>
    public static GameObject Segment()
    {
        var seg = Obj("segment");
        Cube("pillar", 5.5f, -3, 1, 1).transform.parent = seg.transform;
        var floor = Cube("floor", 5.5f, 0, 10, 1);
        floor.transform.parent = seg.transform;
        Obj("end", 10, 0).transform.parent = seg.transform;
        return Host.Prefab(seg);
    }

    static void Common(string cameraName)
    {
        FirstStartPrefs();
        var ball = Obj("ball", 0, 0.5f);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        var bs = Fill(ball.AddComponent<ball_script>());
        bs.speed = 10; bs.gravity = -25;
        var trail = Obj("trail prefab");
        trail.AddComponent<TrailRenderer>();
        Add<ParticleSystem>("sparks").transform.parent = trail.transform;
        bs.trails = new List<GameObject> { Host.Prefab(trail) };
        Add<ParticleSystem>("explode_effect");
        Cube("floor", 145, -0.5f, 300, 1);
        Add<Camera>(cameraName);
        Add<AudioSource>("music");
        Add<AudioSource>("sfx").gameObject.AddComponent<sfx_manager>();
        foreach (var b in new[] { "pause", "resume", "retry", "exit to menu", "retry2", "exit", "continue" }) Button(b);
        Text("rewardText");
        Add<Image>("Panel_pause");
    }

    /// <summary>Taps to start: Space pressed for one frame and released the next, on a frame with releaseSteps physics steps.</summary>
    public static void Tap(KeyCode key = KeyCode.Space, int releaseSteps = 1)
    {
        Input.SetKey(key, true); Host.Frame();
        Input.SetKey(key, false); Host.Frame(1, releaseSteps);
    }

    /// <summary>Runs frames until done, at most frames of them, and checks that it got there.</summary>
    public static void RunUntil(Func<bool> done, int frames = 1000)
    {
        for (int i = 0; i < frames && !done(); i++) Host.Frame();
        Xunit.Assert.True(done());
    }

    public static GameObject Ball => GameObject.Find("ball");
    public static ball_script BallScript => Ball.GetComponent<ball_script>();
}
