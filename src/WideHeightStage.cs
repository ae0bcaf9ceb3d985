/*
 * Each unpaused physics step sets the ball's height limits from bs.groundH, 10 below and 8 above,
 * widening to 12 above past x 341. It also passes the hint text to magic_moves.popText and raises
 * victory at x 410.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WideHeightStage : MonoBehaviour
{
    GameObject ball;
    ball_script bs;
    public Text HintText;
    // Start is called before the first frame update
    void Start()
    {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        bs.minH = bs.groundH - 10;
        if (ball.transform.position.x > 341)
        {
            bs.maxH = bs.groundH + 12;
        }
        else
        {
            bs.maxH = bs.groundH + 8;
        }

        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);


        if (ball.transform.position.x >= 410f)
        {
            ball_script.victory = true;
        }
    }
}
