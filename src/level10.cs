/*
 * Drives the level on each physics step. Once unpaused, it hands the ball and each listed platform
 * to magic_moves with fixed numbers, shows PopupText through magic_moves.popText, and flags
 * victory. Start must run first because it fills bs, which FixedUpdate reads before anything else.
 */
using UnityEngine;

public class level10 : MonoBehaviour
{
    public UnityEngine.UI.Text PopupText;
    public GameObject ball;
    public GameObject cam;

    public GameObject Platform2;

    public GameObject Platform6;
    public GameObject Platform4;
    public GameObject Platform5;

    public GameObject Platform10;

    public GameObject Platform12;

    public GameObject Platform14;

    public GameObject Platform15;

    public GameObject Platform17;

    public GameObject Platform19;

    public GameObject Platform21;

    public GameObject Platform22;
    /// <summary>
    /// The ball's ball_script, looked up once in Start. Its paused flag gates every step, and this
    /// class writes its minH.
    /// </summary>
    ball_script bs;
    Collider cl;
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cl = ball.GetComponent<Collider>();
        // Lowers the dynamic friction of the ball's own collider material to 0.1 for this level.
        cl.material.dynamicFriction = 0.1f;
    }

    void FixedUpdate()
    {
        // While paused nothing below runs: no platform calls, no minH write and no victory check.
        if (bs.paused)
        {
            return;
        }
        magic_moves.popText(ball, PopupText, 6f, 23f);

        magic_moves.rotate(ball, Platform2, "cl", -90f, 4f, 5f, 30f);

        magic_moves.rotate(ball, Platform6, "ncl", 0f, 15f, 15f, 30f);

        magic_moves.rotate(ball, Platform4, "cl", -90f, 34f, 34f, 50f);
        magic_moves.rotate(ball, Platform5, "cl", 0f, 35f, 35f, 50f);

        magic_moves.rotate(ball, Platform10, "ncl", 0f, 20.5f, 70f, 30f);

        magic_moves.rotate(ball, Platform12, "cl", 0f, 19f, 80f, 30f);

        magic_moves.move(ball, Platform14, "top", -0.5f, 53f, 5f);

        magic_moves.rotate(ball, Platform15, "ncl", 0f, 19.3f, 200f, 30f);

        magic_moves.rotate(ball, Platform17, "cl", 0f, 29.2f, 200f, 35f);

        magic_moves.move(ball, Platform19, "down", -0.5f, 58f, 7f);

        magic_moves.rotate(ball, Platform21, "cl", -30f, 89f, 89f, 35f);

        magic_moves.rotate(ball, Platform22, "cl", -30f, 98f, 98f, 35f);

        magic_moves.movecam(ball, cam, "down", -11f, 91f,200f , 15f);

        // This is written on every unpaused step, so a change to minH made elsewhere is
        // overwritten within one tick.
        bs.minH = -18f;
        // Victory is the static ball_script.victory, set once x reaches 136; nothing here clears
        // it.
        if(ball.transform.position.x >= 136)
        {
            ball_script.victory = true;
        }
    }
}
