/*
 * Each unpaused physics step keeps bs.minH 10 below and bs.maxH 6 above bs.groundH, passes the
 * hint text to magic_moves.popText, and raises victory at x 196.1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RaisedHeightStage : MonoBehaviour
{
    GameObject ball;
    ball_script bs;
    public Text HintText;
    void Start()
    {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        bs.minH = bs.groundH - 10;
        bs.maxH = bs.groundH + 6;
        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        if (ball.transform.position.x >= 196.1f)
        {
            ball_script.victory = true;
        }
    }
}
