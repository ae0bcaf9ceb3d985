/*
 * On each unpaused physics step it keeps bs.minH and bs.maxH around bs.groundH and hands eight
 * platforms to magic_moves.move with fixed numbers. It also shows the start popup and flags
 * victory at x 366.
 */
using UnityEngine;

public class level38 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;

    public GameObject Platform7;
    public GameObject Platform8;

    public GameObject Platform3;

    public GameObject Platform11;
    public GameObject Platform26;
    public GameObject Platform27;
    public GameObject Platform28;
    public GameObject Platform30;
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
        // The window is uneven, 8 below and 10 above groundH, so groundH 2 gives -6 and 12.
        bs.minH = bs.groundH - 8;
        bs.maxH = bs.groundH + 10;

        // Platform7 and Platform8 share 58 and 30 and differ only in the fourth value.
        magic_moves.move(ball, Platform7, "down", -1f, 58, 30);
        magic_moves.move(ball, Platform8, "down", -2f, 58, 30);

        magic_moves.move(ball, Platform3, "top", 1f, 16, 15);

        magic_moves.move(ball, Platform11, "top", 1f, 63, 20);

        // Platform26 to Platform28 share 220 and 20 and differ only in the fourth value: -4, -5
        // and -6.
        magic_moves.move(ball, Platform26, "down", -4f, 220, 20);
        magic_moves.move(ball, Platform27, "down", -5f, 220, 20);
        magic_moves.move(ball, Platform28, "down", -6f, 220, 20);
        magic_moves.move(ball, Platform30, "top",-5, 240, 20);

        // The bounds are derived from bs.ball_start_pos: a start of 10 gives 9 and 13.
        magic_moves.popText(ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);

        if (ball.transform.position.x>=366)
        {
            ball_script.victory = true;
        }
    }
}
