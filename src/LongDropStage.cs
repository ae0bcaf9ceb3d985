/*
 * Each unpaused physics step hands the hint text and eight platforms to magic_moves, each platform
 * with a direction string and three numbers. Once the ball reaches x 275.5 it raises the shared
 * victory flag; the ball_script reference is fetched from the ball in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LongDropStage : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    public GameObject PlatformThirtyFour, PlatformThree, PlatformFive, PlatformNine, PlatformSeventeen, PlatformTwentyFive, PlatformTwentyEight, PlatformTwentyNine;
    ball_script bs;
    public Text HintText;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.move(ball, PlatformThirtyFour, "down", 3, 2, 5.8f);
        magic_moves.move(ball, PlatformThree, "down", -1, 12, 15);
        magic_moves.move(ball, PlatformFive, "down", -1, 43, 15);
        magic_moves.move(ball, PlatformNine, "down", -1, 65, 15);
        magic_moves.move(ball, PlatformSeventeen, "top", 0, 110, 15);
        magic_moves.move(ball, PlatformTwentyFive, "down", 2, 195, 15);
        // Calls run in the order written every step; PlatformTwentyEight and PlatformTwentyNine
        // share 215 and 15 and differ only in the first number.
        magic_moves.move(ball, PlatformTwentyEight, "down", 1, 215, 15);
        magic_moves.move(ball, PlatformTwentyNine, "down", 2, 215, 15);

        if (ball.transform.position.x >= 275.5)
        {
            ball_script.victory = true;
        }
    }
}
