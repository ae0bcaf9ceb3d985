/*
 * Checks the per-level controller scripts by placing the ball at chosen positions and reading what
 * each controller does there. Build<T> gives a controller the ball, the camera and new objects for
 * its public fields. BuildOf resets the host and calls Build for a type known only at run time. At
 * moves the ball and runs frames. Expected values follow a 0.02 s physics step: a move speed of 7
 * shifts a platform 0.14 per frame, and a turn speed of 30 turns it 0.6 degrees.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScriptTests : EngineTest
{
    /// <summary>A level scene with the controller T: the ball and camera in its fields, a box for each object it moves, the rest filled.</summary>
    public static T Build<T>() where T : MonoBehaviour, new()
    {
        Scenes.Level();
        var cam = Camera.main.gameObject;
        cam.AddComponent<camera_rotate>();
        var s = new GameObject("level").AddComponent<T>();
        // Only public instance fields are seen. Names are compared lowercased, so "ball" must
        // match exactly, while any name starting with "cam" gets the main camera object.
        foreach (var f in typeof(T).GetFields())
        {
            string n = f.Name.ToLower();
            // Each GameObject field gets its own unit cube at the origin, named after the field.
            // Image and Light fields get a new object with that component. Fields of any other
            // type stay null here.
            object v = n == "ball" ? Scenes.Ball : n.StartsWith("cam") ? cam
                : f.FieldType == typeof(GameObject) ? Scenes.Cube(f.Name, 0, 0, 1, 1)
                : f.FieldType == typeof(Image) ? Scenes.Add<Image>(f.Name)
                : f.FieldType == typeof(Light) ? Scenes.Add<Light>(f.Name) : null;
            if (v != null) f.SetValue(s, v);
        }
        // MadnessLevelController reads components from these objects, so they are added before
        // Fill runs.
        if (s is MadnessLevelController m)
        {
            foreach (var g in new[] { m.PauseB, m.barF, m.barE }) g.AddComponent<Image>();
            m.levelT.AddComponent<Text>(); m.deathT.AddComponent<Text>();
            m.AudioTrack = new AudioClip();
        }
        return Scenes.Fill(s);
    }

    static void BuildOf(Type t)
    {
        Host.Reset();
        // Reflection is needed because Build takes its type as a generic argument, and the test
        // tables only hold Type values.
        typeof(LevelScriptTests).GetMethod(nameof(Build)).MakeGenericMethod(t).Invoke(null, null);
    }

    /// <summary>Puts the ball at (x, y) and runs frames; the ball has not started, so it holds its x.</summary>
    static void At(float x, float y = 0.5f, int frames = 1)
    {
        Scenes.Ball.transform.position = new Vector3(x, y, 0);
        Host.Frame(frames);
    }

    static Vector3 Pos(GameObject g) => g.transform.position;

    [Fact]
    public void EveryControllerDeclaresVictoryAtItsFinishAndNotBefore()
    {
        // Each controller is paired with the x where it should declare victory.
        var finishes = new (Type, float)[]
        {
            (typeof(level1_script), 52.5f), (typeof(level2_script), 75), (typeof(level3), 114), (typeof(level4), 77),
            (typeof(level4_3), 72.5f), (typeof(level4_5), 83), (typeof(level4_5_5), 79.5f), (typeof(level4_6), 85),
            (typeof(level4_7), 192), (typeof(level4_8), 85), (typeof(level10), 136), (typeof(level11), 316.5f),
            (typeof(level12), 460), (typeof(level21), 56), (typeof(level22), 99), (typeof(level23), 105),
            (typeof(level24), 124), (typeof(level38), 366), (typeof(level39), 206), (typeof(gravity1), 52),
            (typeof(gravity2), 55.2f), (typeof(gravity3), 93), (typeof(GGravity1), 106), (typeof(GGravity2), 132.5f),
            (typeof(tmp2ofCh2), 115), (typeof(ConveyorStage), 175), (typeof(AchievementFinishTrigger), 93),
            (typeof(PlainFinishTrigger), 69.39f), (typeof(ShortFinishTrigger), 32.13f), (typeof(SimpleFinishTrigger), 74.5f),
            (typeof(OpeningStage), 54), (typeof(PlatformMoveStage), 128), (typeof(LongDropStage), 275.5f),
            (typeof(MovingPlatformStage), 88.1f), (typeof(NarrowHeightStage), 162.2f), (typeof(RaisedHeightStage), 196.1f),
            (typeof(WideHeightStage), 410), (typeof(ShiftingGroundStage), 351.4f), (typeof(LightFalloffStage), 214),
            (typeof(MadnessLevelController), 1013),
        };
        foreach (var (type, x) in finishes)
        {
            BuildOf(type);
            // Checking 0.01 on each side of the finish shows the trigger fires there and not
            // before it. The false check also shows no victory carried over from the previous
            // controller.
            At(x - 0.01f);
            Assert.False(ball_script.victory, type.Name);
            At(x + 0.01f);
            Assert.True(ball_script.victory, type.Name);
        }
    }

    [Fact]
    public void PlatformsMoveEachWayFromTheirStartAndStopAtTheirTargets()
    {
        var l = Build<level4_7>();
        l.Platform18.transform.position = new Vector3(66, -20, 0);  // "top" to -15 from x 66 at 7
        l.Platform14.transform.position = new Vector3(74, 3, 0);    // "down" to 0 from x 74
        l.Platform15.transform.position = new Vector3(80, 5, 0);    // "right" to 87 from x 74
        l.Platform45.transform.position = new Vector3(190, 5, 0);   // "left" to 184 from x 171
        // At 65.9 the "top" move has not started. At 66 one frame moves it 7 × 0.02 = 0.14, from
        // -20 to -19.86.
        At(65.9f);
        Assert.Equal(-20f, Pos(l.Platform18).y);
        At(66);
        Assert.Equal(-19.86f, Pos(l.Platform18).y, 4);
        // 40 frames is enough for the 5 units up to -15 (about 36 frames at 0.14). The platforms
        // then stand at their targets instead of overshooting.
        At(180, frames: 40);
        Assert.Equal(-15f, Pos(l.Platform18).y);
        Assert.Equal(0f, Pos(l.Platform14).y);
        Assert.Equal(87f, Pos(l.Platform15).x);
        Assert.Equal(184f, Pos(l.Platform45).x);
    }

    [Fact]
    public void TwoMovesOnOnePlatformHandOver()
    {
        var t = Build<tmp2ofCh2>();
        t.PlatformOne.transform.position = new Vector3(20, 10, 0);  // down to 8 from x 2, then to 5 from x 9
        // At x 5 only the first move is active, so the platform stops at 8. At x 10 the second
        // move takes it on to 5.
        At(5, frames: 20);
        Assert.Equal(8f, Pos(t.PlatformOne).y);
        At(10, frames: 20);
        Assert.Equal(5f, Pos(t.PlatformOne).y);
    }

    [Fact]
    public void Move2ActsOnlyWithTheBallWithinRange()
    {
        var p = Build<MovingPlatformStage>();
        p.JointOne.transform.position = new Vector3(20, 0, 0);  // "top" to 3 within 6 units
        // The joint is at x 20. At 13.9 it is 6.1 away and does not move. At 14 it is exactly 6
        // away, so the range includes its edge.
        At(13.9f);
        Assert.Equal(0f, Pos(p.JointOne).y);
        At(14, frames: 10);
        Assert.Equal(3f, Pos(p.JointOne).y);
    }

    [Fact]
    public void TheCameraMovesOnlyInsideItsWindows()
    {
        Build<level3>();  // up to 7 over x 83-100, down to 4 over 102-130
        var cam = Camera.main.gameObject;
        // 3.65 is the camera's height before either window and in the gap between 100 and 102.
        At(82);
        Assert.Equal(3.65f, Pos(cam).y, 4);
        At(101);
        Assert.Equal(3.65f, Pos(cam).y, 4);
        At(90, frames: 40);
        Assert.Equal(7f, Pos(cam).y);
        At(110, frames: 20);
        Assert.Equal(4f, Pos(cam).y);
    }

    [Fact]
    public void RotationsTurnAtSpeedAndStandAtTheirAngleFromTheirEnd()
    {
        var l = Build<level10>();
        l.Platform10.transform.eulerAngles = new Vector3(0, 0, 300);  // "ncl" to 0 over 20.5-70 at 30
        l.Platform12.transform.eulerAngles = new Vector3(0, 0, 60);   // "cl" to 0 over 19-80
        // At x 20, Platform10's window (20.5–70) has not begun. Platform12's (19–80) has: one
        // frame turns it 0.6, from 60 to 59.4.
        At(20);
        Assert.Equal(300f, l.Platform10.transform.eulerAngles.z);
        Assert.Equal(59.4f, l.Platform12.transform.eulerAngles.z, 3);
        // Its window ended at x 5, so it already stands at its angle: -90 reads back as 270.
        Assert.Equal(270f, l.Platform2.transform.eulerAngles.z);      // "cl" to -90, ended at 5
        At(21, frames: 10);
        // Ten frames at 0.6 turn Platform10 from 300 to 306.
        Assert.Equal(306f, l.Platform10.transform.eulerAngles.z, 3);
        At(75);
        // Past x 70, Platform10 stands at its end angle of 0. Platform12 has had 12 frames in all:
        // 60 - 7.2 = 52.8.
        Assert.Equal(0f, l.Platform10.transform.eulerAngles.z);
        Assert.Equal(52.8f, l.Platform12.transform.eulerAngles.z, 3);

        Host.Reset();
        var k = Build<level12>();  // ends before starts: each turns at once at its start
        At(213.4f);
        Assert.Equal(0f, k.Platform72.transform.eulerAngles.z);
        At(219);
        // 290 is the -70 target wrapped into eulerAngles' range.
        Assert.Equal(290f, k.Platform72.transform.eulerAngles.z);
        Assert.Equal(70f, k.Platform73.transform.eulerAngles.z);
        Assert.Equal(90f, k.Platform84.transform.eulerAngles.y);
        Assert.Equal(180f, k.Platform87.transform.eulerAngles.x);
    }

    [Fact]
    public void HintsShowOnlyInsideTheirWindow()
    {
        var l = Build<level1_script>();  // 4 to 15
        // Both ends of the 4–15 window show the hint.
        foreach (var (x, shown) in new[] { (3.9f, false), (4f, true), (15f, true), (15.1f, false) })
        {
            At(x);
            Assert.Equal(shown, l.MessageText.gameObject.activeSelf);
        }
    }

    [Fact]
    public void GravityChangesOnlyInsideItsBox()
    {
        Scenes.Level();
        Host.Frame();
        var cam = Camera.main.gameObject;
        var cs = cam.GetComponent<camera_script>();
        var bs = Scenes.BallScript;
        // With the ball at (0, 0.5), the first box flips gravity to +25 and sets the camera's
        // gravity_inverse and follow.
        magic_moves.change_gravity(Scenes.Ball, cam, "top", 3, 0, 1, -1, 1);  // ball at (0, 0.5)
        Assert.Equal(25f, bs.gravity);
        Assert.True(cs.gravity_inverse && cs.follow);
        // This box leaves gravity at 25. The next call, which differs only in its first two
        // numbers, sets gravity back to -25 and clears gravity_inverse.
        magic_moves.change_gravity(Scenes.Ball, cam, "down", 3, 1, -1, 1, 0);
        Assert.Equal(25f, bs.gravity);
        magic_moves.change_gravity(Scenes.Ball, cam, "down", 0, 3, -1, 1, 0);
        Assert.Equal(-25f, bs.gravity);
        Assert.False(cs.gravity_inverse);
    }

    [Fact]
    public void HeightBandsFollowTheGroundUnderTheBall()
    {
        var bands = new (Type, float, float, float)[]
        {
            (typeof(level11), 10, -0.5f, 11.5f), (typeof(level12), 10, -0.5f, 11.5f), (typeof(level38), 10, -2.5f, 15.5f),
            (typeof(level39), 10, -0.5f, 25.5f), (typeof(level39), 184, -10, 15), (typeof(NarrowHeightStage), 10, -1.5f, 12.5f),
            (typeof(RaisedHeightStage), 10, -4.5f, 11.5f), (typeof(WideHeightStage), 10, -4.5f, 13.5f),
            (typeof(WideHeightStage), 342, -4.5f, 17.5f), (typeof(ShiftingGroundStage), 10, -0.5f, 15.5f),
            (typeof(LightFalloffStage), 10, -0.5f, 15.5f), (typeof(MadnessLevelController), 10, -0.5f, 105.5f),
        };
        foreach (var (type, x, min, max) in bands)
        {
            BuildOf(type);
            // The step's top is at y 5, so the ball rests on it at 5.5 instead of on the floor.
            // level39 and WideHeightStage are checked at two x values, which shows the band
            // changes along the level.
            Scenes.Cube("step", x, 4.5f, 2, 1);
            At(x, 5.5f);
            Assert.Equal((min, max), (Scenes.BallScript.minH, Scenes.BallScript.maxH));
        }
    }

    [Fact]
    public void SpeedAndLightFollowTheBall()
    {
        // The speed changes between 144 and 144.1 in ConveyorStage, and at exactly 375 in level12.
        foreach (var (type, x, speed) in new[] { (typeof(ConveyorStage), 144f, 10f), (typeof(ConveyorStage), 144.1f, 20f),
            (typeof(level12), 374.9f, 10f), (typeof(level12), 375f, 11f) })
        {
            BuildOf(type);
            At(x);
            Assert.Equal(speed, Scenes.BallScript.speed);
        }
        var l = Build<LightFalloffStage>();
        // The light's range steps down from 40 to 35 to 30 as the ball moves further along.
        foreach (var (x, range) in new[] { (0f, 40f), (100f, 35f), (250f, 30f) })
        {
            At(x);
            Assert.Equal(range, l.StageLight.range);
        }
    }

    [Fact]
    public void TheSecretAndTheUnfinishedFlagAreSaved()
    {
        Build<level4_5_5>();
        // At height 5.9 nothing is saved. At 6.5, after two frames, the secret and its achievement
        // flag are set and A07 is reported once at 100.
        At(10, 5.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("secret"));
        At(10, 6.5f, frames: 2);
        Assert.Equal(1, PlayerPrefs.GetInt("secret"));
        Assert.Equal(1, PlayerPrefs.GetInt("ach_secret"));
        Assert.Equal(new[] { ("A07", 100.0) }, Social.reports);

        Host.Reset();
        Build<AchievementFinishTrigger>();
        // The unfinished flag is set from x 93 on.
        At(92.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("ach_unf2"));
        At(93);
        Assert.Equal(1, PlayerPrefs.GetInt("ach_unf2"));
    }

    [Fact]
    public void MadnessTeleportsFadesTheHudChangesTheMusicAndEnds()
    {
        var m = Build<MadnessLevelController>();
        var cam = Camera.main.gameObject;
        var music = GameObject.Find("music").GetComponent<AudioSource>();
        var pause = m.PauseB.GetComponent<Image>();
        m.gate.SetActive(false);
        // Below y 28.5 the ball stays put. At 28.5 it is sent to x 668.5, the camera is placed at
        // (668.5, -4.35, -7) and the gate is switched back on.
        At(24.8f, 27.5f);
        Assert.Equal(24.8f, Pos(Scenes.Ball).x);
        At(24.8f, 28.5f);
        Assert.Equal(668.5f, Pos(Scenes.Ball).x);
        Assert.Equal(new Vector3(668.5f, -4.35f, -7), Pos(cam));
        Assert.True(m.gate.activeSelf);

        PlayerPrefs.SetFloat("musicV", 0.5f);
        // musicV 0.5 is the saved music volume the fade scales from. At 999 the pause button is
        // still fully opaque.
        At(999);
        Assert.Equal(1f, pause.color.a);
        At(1020, frames: 10);
        // Ten frames at 1020 take 0.0012 off the pause button's alpha nine times but off the music
        // volume ten times, and the music is stopped.
        Assert.Equal(1 - 9 * 0.0012f, pause.color.a, 4);
        Assert.Equal(0.5f * (1 - 10 * 0.0012f), music.volume, 4);
        Assert.False(music.isPlaying);
        At(1053);
        // At 1053 the controller's AudioTrack plays at the saved volume 0.5.
        Assert.Same(m.AudioTrack, music.clip);
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume);
        At(1489);
        // Host.SceneName is "" until the ball passes 1489. By 1491 the "ending" scene has been
        // loaded.
        Assert.Equal("", Host.SceneName);
        At(1491);
        Assert.Equal("ending", Host.SceneName);
    }

    [Fact]
    public void MadnessBlinksTheGroundPast850()
    {
        var m = Build<MadnessLevelController>();
        // The material starts clear. The 150-wide ground spans 850 to 1000, so the ball runs on it
        // from 860.
        m.invisMt.color = Color.clear;
        Scenes.Cube("ground", 925, -0.5f, 150, 1);
        At(860);
        Scenes.Tap();
        Host.Frame(240);
        Assert.Equal(1f, m.GroundMaterial.color.a);
        Host.Frame(40);
        // After 240 frames the ground is fully opaque. 40 frames later it has started to fade.
        Assert.InRange(m.GroundMaterial.color.a, 0.5f, 0.99f);
    }
}
