/*
 * On each unpaused physics step it shows the start popup, hands eleven platforms to
 * magic_moves.move in groups that share a fifth value, and flags victory at x 85.
 */
using UnityEngine;

public class level4_8 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform9;
    public GameObject Platform12;
    public GameObject Platform14;
    public GameObject Platform15;
    public GameObject Platform26;
    public GameObject Platform28;
    public GameObject Platform23, Platform25;
    public GameObject Platform29, Platform31, Platform32;

    ball_script bs;

    public UnityEngine.UI.Text PopupText;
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
        magic_moves.popText(ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        // Platform9 and Platform12 share 26, and Platform15 and Platform14 share 32. In each pair,
        // one moves "down" with -3 and one "top" with 2.
        magic_moves.move(ball, Platform9, "down", -3, 26, 10);
        magic_moves.move(ball, Platform15, "down", -3,  32, 10);

        magic_moves.move(ball, Platform12, "top", 2, 26, 10);
        magic_moves.move(ball, Platform14, "top", 2,  32, 10);

        // From here the 55 group is Platform26, Platform23 and Platform25, and the 62 group is
        // Platform28, Platform29, Platform31 and Platform32.
        magic_moves.move(ball, Platform26, "down", -4, 55, 10);
        magic_moves.move(ball, Platform28, "down", -4,  62, 10);

        // Platform23 and Platform31 get 0 as their fourth value, unlike the rest of their groups.
        magic_moves.move(ball, Platform23, "down",0, 55, 10);
        magic_moves.move(ball, Platform29, "top", 2,  62, 10);

        magic_moves.move(ball, Platform25, "top", 2,  55, 10);
        magic_moves.move(ball, Platform31, "down", 0,  62, 10);

        magic_moves.move(ball, Platform32, "top", 3,  62, 10);
        // Victory is set on every step while x is at or past 85; nothing here resets it.
        if (ball.transform.position.x>=85)
        {
            ball_script.victory = true;
        }
    }
}
