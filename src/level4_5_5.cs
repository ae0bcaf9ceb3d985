/*
 * On each unpaused physics step it shows the start popup and unlocks a secret the first time the
 * ball rises above y 6. It then hands five platforms to magic_moves.move and flags victory at x
 * 79.5.
 */
using UnityEngine;

public class level4_5_5 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform2;

    public GameObject Platform5;
    public GameObject Platform7;
    public GameObject Platform8;
    public GameObject Platform9;

    ball_script bs;
    camera_script cs;
    public UnityEngine.UI.Text PopupText;

    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cs = cam.GetComponent<camera_script>();
    }

    /// <summary>
    /// secretFound starts out false and is never cleared, so the secret unlock below runs at most once per
    /// instance of this script.
    /// </summary>
    bool secretFound;
    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        magic_moves.popText(ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        // Height, not x, triggers the unlock. secretFound is set before the PlayerPrefs writes and
        // the report, so later steps skip the block even while the ball stays above 6.
        if (ball.transform.position.y > 6 && !secretFound)
        {
            secretFound = true;
            // Both keys are written as 1; nothing in this class reads them back.
            PlayerPrefs.SetInt("secret", 1);
            PlayerPrefs.SetInt("ach_secret", 1);
            // Reports achievement A07 at 100 through Unity's Social API. The callback ignores the
            // success flag, and since secretFound stays true, a failed report is not repeated.
            Social.ReportProgress("A07", 100, (bool success) => { });
        }
        magic_moves.move(ball, Platform2, "down", -1, 8, 10);

        // Platform9 and Platform5 both take -10 as their fourth value, one "down" and one "top".
        magic_moves.move(ball, Platform9, "down", -10, 24, 30);

        magic_moves.move(ball, Platform5, "top", -10, 29, 12);

        magic_moves.move(ball, Platform7, "top", 2.5f, 53, 15);
        magic_moves.move(ball, Platform8, "top", 1, 63, 15);

        if (ball.transform.position.x >= 79.5)
        {
            ball_script.victory = true;
        }
    }
}
