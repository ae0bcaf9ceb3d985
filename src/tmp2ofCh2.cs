/*
 * Each unpaused physics step hands the hint text and twenty-six platforms to magic_moves, then
 * raises the shared victory flag once the ball reaches x 115. Many platforms receive two or three
 * move calls per step with different numbers, e.g. PlatformSix with second values 2, 11 and 22.
 * The calls run in the order written.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tmp2ofCh2 : MonoBehaviour
{
    public GameObject Ball;
    public GameObject CameraObject;
    public GameObject PlatformOne, PlatformTwo, PlatformThree, PlatformFour, PlatformFive, PlatformSix, PlatformSeven, PlatformEight, PlatformNine, PlatformTen, PlatformEleven, PlatformTwelve, PlatformThirteen, PlatformFourteen, PlatformFifteen, PlatformSeventeen, PlatformEighteen, PlatformTwenty, PlatformTwentyOne, PlatformTwentyTwo, PlatformTwentyThree, PlatformTwentyFour, PlatformTwentyEight, PlatformTwentyNine, PlatformThirty, PlatformThirtyOne, PlatformThirtyTwo;
    
    ball_script bs;
    public Text HintText;
    // Start is called before the first frame update
    void Start()
    {
        bs = Ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        // First group: ten platforms with "down", 8 and 15, all with second value 2 except
        // PlatformFive at 0.7.
        magic_moves.move(Ball, PlatformOne, "down", 8, 2, 15);
        magic_moves.move(Ball, PlatformTwo, "down", 8, 2, 15);
        magic_moves.move(Ball, PlatformThree, "down", 8, 2, 15);
        magic_moves.move(Ball, PlatformFour, "down", 8, 2, 15);
        magic_moves.move(Ball, PlatformFive, "down", 8, 0.7f, 15);
        magic_moves.move(Ball, PlatformSix, "down", 8, 2.0f, 15);
        magic_moves.move(Ball, PlatformSeven, "down", 8, 2.0f, 15);
        magic_moves.move(Ball, PlatformEight, "down", 8, 2.0f, 15);
        magic_moves.move(Ball, PlatformNine, "down", 8, 2.0f, 15);
        magic_moves.move(Ball, PlatformTen, "down", 8, 2.0f, 15);

        // Second group revisits PlatformOne to PlatformSeven with new numbers and adds the later
        // platforms. Negative first numbers appear only with "down", and "top" is used with 15 at
        // second values 40, 52 and 64.
        magic_moves.move(Ball, PlatformOne, "down", 5, 9f, 15);
        magic_moves.move(Ball, PlatformTwo, "down", 5, 9.0f, 10);
        magic_moves.move(Ball, PlatformThree, "down", 7, 10, 15);
        magic_moves.move(Ball, PlatformFive, "down", -5, 9.8f, 20);
        magic_moves.move(Ball, PlatformSix, "down", 7, 11.0f, 15);
        magic_moves.move(Ball, PlatformSeven, "down", 7, 11.0f, 15);
        magic_moves.move(Ball, PlatformEleven, "down", -5, 25, 20);
        magic_moves.move(Ball, PlatformTwelve, "down", -5, 26, 20);
        magic_moves.move(Ball, PlatformThirteen, "down", -5, 27, 20);
        magic_moves.move(Ball, PlatformFourteen, "top", 15, 40, 15);
        magic_moves.move(Ball, PlatformFifteen, "down", -3.5f, 40, 30);
        magic_moves.move(Ball, PlatformSeventeen, "top", 15, 52, 20);
        magic_moves.move(Ball, PlatformEighteen, "down", -3.5f, 49, 25);
        magic_moves.move(Ball, PlatformTwenty, "down", -0.25f, 53.5f, 30);
        magic_moves.move(Ball, PlatformTwentyOne, "top", 15, 64, 30);
        magic_moves.move(Ball, PlatformTwentyTwo, "down", -5, 64.0f, 50);
        magic_moves.move(Ball, PlatformTwentyThree, "down", -3.5f, 64.0f, 50);
        magic_moves.move(Ball, PlatformTwentyFour, "down", -3.5f, 66.0f, 30);
        // The last four step their second value by 1 (84 to 87) and their third by 1 (2 to 5),
        // while sharing "down" and 5.
        magic_moves.move(Ball, PlatformTwentyNine, "down", 5, 84, 2);
        magic_moves.move(Ball, PlatformThirty, "down", 5, 85, 3);
        magic_moves.move(Ball, PlatformThirtyOne, "down", 5, 86, 4);
        magic_moves.move(Ball, PlatformThirtyTwo, "down", 5, 87, 5);

        // Third group gives PlatformSix to PlatformTen a further call each, with "down", 5 and 10,
        // and second values rising from 22 to 34.
        magic_moves.move(Ball, PlatformSix, "down", 5, 22, 10);
        magic_moves.move(Ball, PlatformSeven, "down", 5, 25, 10);
        magic_moves.move(Ball, PlatformEight, "down", 5, 28.5f, 10);
        magic_moves.move(Ball, PlatformNine, "down", 5, 31.5f, 10);
        magic_moves.move(Ball, PlatformTen, "down", 5, 34, 10);

        magic_moves.popText(Ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);

        if (Ball.transform.position.x >= 115f)
        {
            ball_script.victory = true;
        }
    }
}
