/*
 * Each unpaused physics step keeps the ball's height limits 6 below and 10 above bs.groundH. It
 * passes two hint texts with their x windows to magic_moves.popText and raises the shared victory
 * flag at x 351.4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ShiftingGroundStage : MonoBehaviour
{
   
    public GameObject ball;
    public GameObject CameraObject;
    ball_script bs;
    camera_script cs;
    float x;
    public Text HintText;
    public Text SecondHintText;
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
        magic_moves.popText(ball, HintText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        // Its window 349-353 contains the finish line at 351.4.
        magic_moves.popText(ball, SecondHintText, 349, 353);
        
        if (ball.transform.position.x >= 351.4f)
        {
            ball_script.victory = true;
        }
    }
}
