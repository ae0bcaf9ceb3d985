/*
 * Each unpaused physics step passes the hint text with x bounds 4 and 15 to magic_moves.popText
 * and raises the shared victory flag at x 54.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpeningStage : MonoBehaviour
{
    public GameObject ball;
    ball_script bs;
    public Text HintText;
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        magic_moves.popText(ball, HintText, 4, 15);
        if (ball.transform.position.x >= 54f)
        {
            ball_script.victory = true;
        }
    }
}
