/*
 * Checks level objects inside a small level scene: the boost, shoot and gravity pads, the jump
 * cube, the four player lifts, the spinners, the point light and the trail. Every test builds its
 * scene through Level, advances frames through Host or Scenes.RunUntil, and asserts on the ball's
 * Rigidbody, the "sfx" AudioSource or the camera. Body and Sfx look their objects up again on
 * every read. Expected vertical speeds sit half a unit from round kick values because each frame's
 * physics step adds 25 × 0.02 of gravity.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelObjectTests : EngineTest
{
    /// <summary>
    /// The scene is "level5" at build index 5. Scenes.Level runs before build, so the test's setup
    /// can change or add to what it creates.
    /// </summary>
    static void Level(Action build) => Scenes.Load("level5", 5, () => { Scenes.Level(); build(); });
    static Rigidbody Body => Scenes.Ball.GetComponent<Rigidbody>();
    static AudioSource Sfx => GameObject.Find("sfx").GetComponent<AudioSource>();

    [Theory, InlineData(-25f), InlineData(25f)]
    public void BoostPadSetsItsSpeedJumpsWithInputAndSoundsOnce(float gravity)
    {
        Level(() =>
        {
            // With positive gravity the ball falls upward. A ceiling is added, the ball starts
            // just under it at y 4.5, and the pad goes up into the ceiling at y 5.5 instead of the
            // floor at -0.5.
            if (gravity > 0) { Scenes.Cube("ceiling", 145, 5.5f, 300, 1); Scenes.Ball.transform.position = new Vector3(0, 4.5f, 0); }
            Scenes.BallScript.gravity = gravity;
            var pad = Scenes.Cube("pad", 20, gravity < 0 ? -0.5f : 5.5f, 30, 1).AddComponent<boost>();
            pad.ball = Scenes.Ball; pad.boost_speed = 20;
        });
        // A fresh clip is assigned and kept so the played clip can be compared by reference.
        var clip = GameObject.Find("sfx").GetComponent<sfx_manager>().BoostSound = new AudioClip();
        Scenes.BallScript.jumpDisable = true;
        Scenes.Tap();
        Input.SetKey(KeyCode.Space, true);
        // RunUntil stops after at most 300 frames. The condition x > 15 is only met once the pad's
        // speed of 20 has replaced the normal run speed.
        Scenes.RunUntil(() => Body.velocity.x > 15, 300);
        Assert.Equal(20, Body.velocity.x);
        // The space key is held, so the ball jumps as it is boosted. 11 is the 11.5 jump less one
        // physics step of gravity 25 × 0.02, and it points away from gravity: -11 for +25, +11 for
        // -25.
        Assert.Equal(-Math.Sign(gravity) * 11f, Body.velocity.y, 3);
        Assert.Same(clip, Sfx.clip);
        // Clearing the clip and running 50 more frames with space still held shows the boost sound
        // is not started again.
        Sfx.clip = null;
        Host.Frame(50);
        Assert.Null(Sfx.clip);
    }

    [Fact]
    public void ShootPadKicksTheBallUpWithTheJumpSound()
    {
        Level(() => { var s = Scenes.Cube("shoot", 10, -0.5f, 2, 1).AddComponent<shoot>(); s.speed = 15; });
        var jump = GameObject.Find("sfx").GetComponent<sfx_manager>().JumpSound = new AudioClip();
        Scenes.Tap();
        Scenes.RunUntil(() => Body.velocity.y > 1, 300);
        // 14.5 is the pad's speed of 15 less one physics step of gravity 25 × 0.02.
        Assert.Equal(14.5f, Body.velocity.y, 3);
        Assert.Same(jump, Sfx.clip);
        Assert.Equal(1f, Sfx.volume);
    }

    [Fact]
    public void GravityPadFlipsGravityOnceWithOneKick()
    {
        Level(() => { var s = Scenes.Cube("shoot gravity", 10, -0.5f, 1, 1).AddComponent<shoot_gravity>(); s.speed = 5; s.gravity_dist = 5; });
        var bs = Scenes.BallScript;
        var cs = Camera.main.GetComponent<camera_script>();
        Scenes.Tap();
        // The pad flips gravity from -25 to +25, turns on the camera's gravity_inverse and follow,
        // and sets a cooldown of 60.
        Scenes.RunUntil(() => bs.gravity > 0, 300);
        Assert.Equal(25, bs.gravity);
        Assert.True(cs.gravity_inverse && cs.follow);
        Assert.Equal(60, bs.gravityCooldown);
        // 4.5 is the kick of 5 less a step of the old gravity -25. One frame later it is 5, a step
        // of +25 added, which shows no second kick is given.
        Assert.Equal(4.5f, Body.velocity.y, 3);
        Host.Frame();
        Assert.Equal(5f, Body.velocity.y, 3);
    }

    [Fact]
    public void JumpCubeJumpsOnAPressInsideItsRadiusThenGoesOff()
    {
        jump_cube cube = null;
        Level(() =>
        {
            cube = Scenes.Obj("jump cube", 10, 1).AddComponent<jump_cube>();
            cube.particle = Host.Prefab(Scenes.Add<ParticleSystem>("particle").gameObject);
        });
        Scenes.BallScript.jumpDisable = true;
        Scenes.Tap();
        // After 46 frames the ball has run up close to the cube at x 10, but the cube stays active
        // because nothing has been pressed.
        Host.Frame(46);
        Assert.True(cube.gameObject.activeSelf);
        Input.SetMouseButton(0, true);
        Host.Frame();
        // The press sets the vertical speed to exactly 11.5 and makes the ball's current height
        // its groundH.
        Assert.Equal(11.5f, Body.velocity.y);
        Assert.Equal(Scenes.Ball.transform.position.y, Scenes.BallScript.groundH);
        Assert.False(cube.gameObject.activeSelf);
        var particles = GameObject.Find("particle(Clone)");
        Assert.True(particles.GetComponent<ParticleSystem>().isPlaying);
        // The particle prefab is cloned at the cube's own position and plays.
        Assert.Equal(new Vector3(10, 1, 0), particles.transform.position);
    }

    static (GameObject top, GameObject down) Lift<T>() where T : MonoBehaviour, new()
    {
        // dynamic lets one helper set the same field names on four unrelated lift classes. The
        // targets are moved far away, to -10 and 20, so their final heights show the lift placed
        // them.
        dynamic p = Scenes.Fill(Scenes.Obj(typeof(T).Name, 0, 2).AddComponent<T>());
        p.start_x = 5f;
        p.TopTarget.transform.position = new Vector3(0, -10, 0);
        p.DownTarget.transform.position = new Vector3(0, 20, 0);
        return ((GameObject)p.TopTarget, (GameObject)p.DownTarget);
    }

    [Fact]
    public void PlayerLiftsMoveTheirTargetsOnceTheBallPassesStart()
    {
        var lifts = new (GameObject top, GameObject down)[4];
        Level(() => lifts = new[] { Lift<PlayerUp>(), Lift<PlayerDown>(), Lift<PlayerUpAlt>(), Lift<PlayerDownAlt>() });
        Scenes.Tap();
        // After 20 frames the ball is still short of start_x 5, so the top target has not moved
        // yet.
        Host.Frame(20);
        Assert.Equal(-10, lifts[0].top.transform.position.y);
        Host.Frame(60);
        var ends = new[] { (0.3f, 5.7f), (-3f, 2.9f), (0f, 5.4f), (-2.5f, 2.9f) };
        for (int i = 0; i < 4; i++)
        {
            // The lifts stand at y 2, so each expected end height is 2 plus a per-type offset: for
            // PlayerDown the top target is expected at -1 and the down target at 4.9.
            Assert.Equal(2 + ends[i].Item1, lifts[i].top.transform.position.y, 3);
            Assert.Equal(2 + ends[i].Item2, lifts[i].down.transform.position.y, 3);
        }
    }

    [Fact]
    public void RotateSpinsAndTheCameraRollsOnlyWhileRunningAndLevelsInFreeCamera()
    {
        Rotate spin = null;
        Level(() =>
        {
            spin = Scenes.Obj("spinner").AddComponent<Rotate>(); spin.speed = 2;
            Camera.main.gameObject.AddComponent<camera_rotate>().speed = 1;
        });
        var cam = Camera.main.transform;
        Host.Frame(5);
        // 348 is -12 wrapped into eulerAngles' 0–360 range. The spinner turns before any tap.
        Assert.Equal(348, spin.transform.eulerAngles.z, 3);
        // The camera does not roll before the run is started.
        Assert.Equal(0, cam.eulerAngles.z);
        Scenes.Tap();
        Host.Frame(10);
        Assert.Equal(11, cam.eulerAngles.z, 3);
        Input.SetKey(KeyCode.Escape, true);
        Host.Frame(2);
        // Escape pauses the game, and the roll stays at 11 while paused.
        Assert.Equal(11, cam.eulerAngles.z, 3);
        Host.Click(GameObject.Find("continue").GetComponent<UnityEngine.UI.Button>());
        Host.Frame();
        // After clicking continue, the camera's roll returns to 0.
        Assert.Equal(0, cam.eulerAngles.z);
    }

    [Fact]
    public void PointLightKeepsItsOffsetAndTheTrailStarts()
    {
        GameObject light = null;
        Level(() =>
        {
            Scenes.BallScript.trails[0].AddComponent<trail_script>();
            light = Scenes.Obj("light", 1, 2.5f, -3);
            light.AddComponent<point_light>().ball = Scenes.Ball;
        });
        Scenes.Tap();
        Host.Frame(20);
        Assert.True(Scenes.Ball.transform.position.x > 4);
        // The light starts at (1, 2.5, -3) and the ball at (0, 0.5, 0). The offset (1, 2, -3) is
        // kept as the ball runs.
        Assert.Equal(Scenes.Ball.transform.position + new Vector3(1, 2, -3), light.transform.position);
        var trail = GameObject.Find("trail prefab(Clone)");
        Assert.NotNull(trail.GetComponent<trail_script>());
        // The trail is cloned from the ball's first trail, keeps its trail_script and sits at the
        // ball's position.
        Assert.Equal(Scenes.Ball.transform.position, trail.transform.position);
    }
}
