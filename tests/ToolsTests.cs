using System.IO;
using UnityEngine;
using Xunit;

public class ToolsTests : EngineTest
{
    [Fact]
    public void FpsLabelShowsTheSmoothedFrameTime()
    {
        new GameObject("fps").AddComponent<FPS>();
        // The smoothed time starts at zero, so a single frame would show a much smaller time; two
        // frames give 0.0038 s, and 1 / 0.0038 rounds to 263 fps.
        Host.Frame(2);
        // 0.02 s frames smoothed by 10% a frame from 0: 0.002, then 0.0038 s.
        Assert.Equal(new[] { "3.8 ms (263 fps)" }, GUI.labels);
    }

    [Fact]
    public void EachPressOfDWritesOneNumberedPng()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), old = Directory.GetCurrentDirectory();
        // The screenshot folder is created before the component runs so that its writes have a
        // target; the finally block restores the working directory and deletes the temporary tree.
        Directory.CreateDirectory(Path.Combine(dir, "D:/project1/scr"));
        Directory.SetCurrentDirectory(dir);
        try
        {
            var cam = new GameObject("cam");
            cam.AddComponent<Camera>();
            cam.AddComponent<screenshot>();
            Host.Frame();
            Assert.Equal(0, PlayerPrefs.GetInt("scr"));
            Input.SetKey(KeyCode.D, true);
            // Holding D for two frames still gives a count of 1, so a shot is taken per press, not
            // per frame held.
            Host.Frame(2);
            Assert.Equal(1, PlayerPrefs.GetInt("scr"));
            Input.SetKey(KeyCode.D, false); Host.Frame();
            Input.SetKey(KeyCode.D, true); Host.Frame();
            Assert.Equal(2, PlayerPrefs.GetInt("scr"));
            // The second press writes 2.png, which shows that the file name is the count after it
            // has been incremented.
            byte[] png = File.ReadAllBytes("D:/project1/scr/2.png");
            // These four bytes are the standard PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        }
        finally { Directory.SetCurrentDirectory(old); Directory.Delete(dir, true); }
    }

    [Fact]
    public void ObjectFinderFindsInactiveObjects()
    {
        var hidden = new GameObject("hidden");
        hidden.SetActive(false);
        Assert.Same(hidden, ObjectFinder.find("hidden"));
        Assert.Null(ObjectFinder.find("missing"));
    }

    [Fact]
    public void ToPrefabCopiesEachCubeTransform()
    {
        var src = Scenes.Obj("Cube (3)", 1, 2, 3);
        src.transform.localScale = new Vector3(4, 5, 6);
        // The target's name differs from the source's only in the case of its first letter, yet
        // one frame copies both position and scale onto it.
        var dst = Scenes.Obj("cube (3)");
        Scenes.Add<To_Prefab>("copier");
        Host.Frame();
        Assert.Equal(new Vector3(1, 2, 3), dst.transform.position);
        Assert.Equal(new Vector3(4, 5, 6), dst.transform.localScale);
    }

    [Fact]
    public void TestSceneCurvesFollowSinAndCos()
    {
        var p1 = Scenes.Add<ParticleSystem>("jolt (1)");
        var p2 = Scenes.Add<ParticleSystem>("jolt (2)");
        Scenes.Add<test_scene>("scene").speed = 100;
        Host.Frame(5);
        float c = 0.5f;
        Assert.Equal(Mathf.Sin(c), p1.velocityOverLifetime.y.curve.keys[0].value, 4);
        Assert.Equal(Mathf.Cos(c), p1.velocityOverLifetime.z.curve.keys[0].value, 4);
        // The second jolt gets the negated sine and cosine.
        Assert.Equal(-Mathf.Sin(c), p2.velocityOverLifetime.y.curve.keys[0].value, 4);
        Assert.Equal(-Mathf.Cos(c), p2.velocityOverLifetime.z.curve.keys[0].value, 4);
        // The second key stays at zero.
        Assert.Equal(0f, p1.velocityOverLifetime.y.curve.keys[1].value);
    }
}
