/*
 * On each unpaused physics step it shows PopupText with bounds 5 and 15, hands seven platforms to
 * magic_moves.move and flags victory at x 85.
 */
using UnityEngine;

public class level4_6 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform2;
    public GameObject Platform3;

    public GameObject Platform23;
    public GameObject Platform9;

    public GameObject Platform11;
    public GameObject Platform15;

    public GameObject Platform17;
    ball_script bs;
    camera_script cs;
    public UnityEngine.UI.Text PopupText;

    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cs = cam.GetComponent<camera_script>();
    }
    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        magic_moves.popText(ball, PopupText, 5, 15);
        // Platform2 and Platform3 both use "down" but with opposite-signed fourth values, 3 and
        // -1.
        magic_moves.move(ball, Platform2, "down", 3, 1, 8);
        magic_moves.move(ball, Platform3, "down", -1, 14, 10);

        magic_moves.move(ball, Platform23, "top", 1, 25, 10);

        magic_moves.move(ball, Platform9, "down", 2, 40, 10);
        magic_moves.move(ball, Platform11, "top", 1, 48, 10);
        magic_moves.move(ball, Platform15, "top", 1, 60, 10);
        // Platform17 takes the largest fourth value here, 4.
        magic_moves.move(ball, Platform17, "top", 4, 68, 10);

        if (ball.transform.position.x >= 85)
        {
            ball_script.victory = true;
        }

    }
    
}
