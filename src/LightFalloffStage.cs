/*
 * Each unpaused physics step keeps the ball's height limits 6 below and 10 above bs.groundH. It
 * widens the stage light's range the further the ball is short of x 200, passes two hint texts
 * with their x windows to magic_moves, and raises victory at x 214.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LightFalloffStage : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    ball_script bs;
    camera_script cs;
    float x;
    public Text HintText;
    public Text SecondHintText;
    float dif;
    public Light StageLight;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cs = CameraObject.GetComponent<camera_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        x = ball.transform.position.x;
        bs.minH = bs.groundH - 6;
        bs.maxH = bs.groundH + 10;
        // For example, x 100 gives dif 100 and range 35; from x 200 on, dif is clamped to 0 and
        // the range stays 30.
        dif = 200 - x;
        if (dif < 0) dif = 0;
        StageLight.range = 30 + dif / 20;
        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.popText(ball, SecondHintText, 302, 305);

        if (ball.transform.position.x >= 214f)
        {
            ball_script.victory = true;
        }
    }
}
