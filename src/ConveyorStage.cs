/*
 * Drives one stage from the ball's x position. Start zeroes the dynamic friction of three
 * platforms. Each unpaused physics step then raises the ball's speed past x 144, hands the hint
 * text, platforms and crates to magic_moves, and raises the shared victory flag at x 175. All
 * per-step state is read from the ball's ball_script, fetched once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConveyorStage : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    public GameObject PlatformThirtyOne, PlatformThirtyTwo, PlatformThree, PlatformTwo, PlatformEight, PlatformNine, PlatformTen, PlatformEleven, PlatformTwelve, PlatformThirteen, PlatformFifteen, PlatformSeventeen, PlatformEighteen, PlatformNineteen, PlatformTwenty, PlatformTwentyOne, PlatformTwentyThree, PlatformTwentyFour, PlatformTwentyFive, PlatformTwentySix, PlatformTwentySeven, CrateFive, CrateFour;
    ball_script bs;
    public Text HintText;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        // Only dynamic friction is zeroed; static friction and the friction combine setting are
        // left as they were.
        PlatformThirtyOne.GetComponent<Collider>().material.dynamicFriction = 0;
        PlatformThirtyTwo.GetComponent<Collider>().material.dynamicFriction = 0;
        PlatformTwo.GetComponent<Collider>().material.dynamicFriction = 0;
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        if (ball.transform.position.x > 144)
        {
            // Written every step while x exceeds 144, so any other change to bs.speed past that
            // point is overwritten.
            bs.speed = 20;
        }
        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.move(ball, PlatformThree, "top", 2, 27, 20);
        // The "right" calls share 44 and 14 and differ in the first number, which rises by 3.2
        // within each run of three, e.g. 58, 61.2, 64.4.
        magic_moves.move(ball, PlatformEight, "right", 58, 44, 14);
        magic_moves.move(ball, PlatformNine, "right", 61.2f, 44, 14);
        magic_moves.move(ball, PlatformTen, "right", 64.4f, 44, 14);
        magic_moves.move(ball, PlatformEleven, "right", 71, 44, 14);
        magic_moves.move(ball, PlatformTwelve, "right", 74.2f, 44, 14);
        magic_moves.move(ball, PlatformThirteen, "right", 77.4f, 44, 14);
        magic_moves.move(ball, PlatformFifteen, "right", 87, 44, 14);
        magic_moves.move(ball, PlatformSeventeen, "right", 91.5f, 44, 14);
        magic_moves.move(ball, PlatformEighteen, "right", 94.7f, 44, 14);
        magic_moves.move(ball, PlatformNineteen, "right", 97.9f, 44, 14);
        magic_moves.move(ball, PlatformTwenty, "right", 103, 44, 14);
        magic_moves.move(ball, PlatformTwentyOne, "right", 106, 44, 14);
        magic_moves.move(ball, PlatformTwentyFour, "right", 114, 44, 14);
        magic_moves.move(ball, PlatformTwentyThree, "right", 115, 44, 14);
        magic_moves.move(ball, PlatformTwentyFive, "right", 118.2f, 44, 14);
        magic_moves.move(ball, PlatformTwentySix, "right", 121.4f, 44, 14);
        magic_moves.move(ball, PlatformTwentySeven, "right", 125.5f, 44, 14);
        magic_moves.move(ball, CrateFive, "down", 2, 71.8f, 20);
        magic_moves.move(ball, CrateFour, "down", 1.5f, 89, 20);
        
        if (ball.transform.position.x >= 175f)
        {
            ball_script.victory = true;
        }
    }
}
