/*
 * Each unpaused physics step hands the hint text and six platforms to magic_moves and raises the
 * shared victory flag once the ball reaches x 128.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatformMoveStage : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    public GameObject PlatformSeven, PlatformEleven, PlatformTwelve, PlatformThirteen, PlatformNineteen, PlatformTwenty;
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
        magic_moves.move(ball, PlatformSeven, "down", 2.5f, 25, 4);
        // These five platforms share 59 and 15 and differ only in the first number, -1, -2, -3,
        // -2, -1, a symmetric run from PlatformEleven to PlatformTwenty.
        magic_moves.move(ball, PlatformEleven, "down", -1, 59, 15);
        magic_moves.move(ball, PlatformTwelve, "down", -2, 59, 15);
        magic_moves.move(ball, PlatformThirteen, "down", -3, 59, 15);
        magic_moves.move(ball, PlatformNineteen, "down", -2, 59, 15);
        magic_moves.move(ball, PlatformTwenty, "down", -1, 59, 15);
        
        if (ball.transform.position.x >= 128f)
        {
            ball_script.victory = true;
        }
    }
}
