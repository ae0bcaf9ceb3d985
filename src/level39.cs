/*
 * On each unpaused physics step it sets the ball's height window from bs.groundH and switches to
 * fixed limits past x 183. It then hands platforms and signs to magic_moves.move, shows the start
 * popup and flags victory at x 206.
 */
using UnityEngine;

public class level39 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;

    public GameObject Platform6;
    public GameObject Platform7;
    public GameObject Platform11;
    public GameObject Sign8;
    public GameObject Sign18;
    public GameObject Sign19;
    public GameObject Sign20;
    public GameObject Platform47;
    ball_script bs;
    float x;
    public UnityEngine.UI.Text PopupText;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        x = ball.transform.position.x;
        // The default window is 6 below and 20 above groundH, so groundH 1 gives -5 and 21.
        bs.minH = bs.groundH - 6;
        bs.maxH = bs.groundH + 20;
        // The fixed limits must be written after the groundH-based ones to take effect; at x 190,
        // minH is -10 and maxH is 15 whatever groundH is.
        if (x>183)
        {
            bs.minH = -10;
            bs.maxH = 15;
        }
        // Platform6 uses "right" with 17.5 then 11.5, and Platform7 uses "left" with 25.5 then 23;
        // in both, the fourth number is larger than the fifth.
        magic_moves.move(ball, Platform6, "right", 17.5f, 11.5f, 30);
        magic_moves.move(ball, Platform7, "left", 25.5f, 23, 30);

        magic_moves.move(ball, Platform11, "down", 2.5f, 41, 30);
        magic_moves.move(ball, Sign8, "down", 1.5f, 41, 30);

        // Sign18 and Sign19 share 102 but differ in both the fourth value and the last argument.
        magic_moves.move(ball, Sign18, "down", 9, 102, 30);
        magic_moves.move(ball, Sign19, "down", 11.5f, 102, 50);
        // Sign20 is the only sign moved "right".
        magic_moves.move(ball, Sign20, "right", 127, 118, 50);

        magic_moves.move(ball,Platform47,"down",9, 195, 70);

        magic_moves.popText(ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);

        if (ball.transform.position.x>=206)
        {
            ball_script.victory = true;
        }
    }
}
