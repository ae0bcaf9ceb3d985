/*
 * On each unpaused physics step it shows the start popup, makes one camera call, hands platforms
 * and two covers to magic_moves.move, and flags victory once Ball's x reaches 192. The bs filled
 * in Start supplies the pause flag and ball_start_pos.
 */
using UnityEngine;

public class level4_7 : MonoBehaviour
{
    public GameObject Ball;
    public GameObject cam;

    public GameObject Platform14;
    public GameObject Platform15;
    public GameObject Platform18;
    public GameObject Platform19;
    public GameObject Platform20;
    public GameObject Platform39;
    public GameObject Platform40;
    public GameObject Platform41;
    public GameObject Platform42;
    public GameObject Platform43;
    public GameObject Platform44;
    public GameObject Platform45;
    public GameObject Cover1, Cover2;
    ball_script bs;
    public UnityEngine.UI.Text PopupText;

    void Start()
    {
        bs = Ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        magic_moves.popText(Ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.movecam(Ball, cam, "down", 4, 79, 90, 20);

        // Platform14 gets 0 as its fourth value, and Platform15 gets the "right" pair 87 and 74.
        magic_moves.move(Ball, Platform14, "down", 0f, 74, 15);
        magic_moves.move(Ball, Platform15, "right", 87, 74, 25);
        // Platform18 to Platform20 share -15 and 7, with fifth values 6 apart: 66, 72 and 78.
        magic_moves.move(Ball, Platform18, "top", -15, 66, 7);
        magic_moves.move(Ball, Platform19, "top", -15, 72, 7);
        magic_moves.move(Ball, Platform20, "top", -15, 78, 7);
        // Cover1 and Cover2 go through the same move call as the platforms, 6 apart at 132 and
        // 138.
        magic_moves.move(Ball, Cover1, "down", -2, 132, 5);
        magic_moves.move(Ball, Cover2, "down", -2, 138, 5);

        // The last group shares a last argument of 100 and steps the fifth value by 3 from 153 to
        // 171. The fourth value rises by 1 from -18 for the "top" moves, and one "down" and one
        // "left" close the group.
        magic_moves.move(Ball, Platform39, "top", -18,153,100);
        magic_moves.move(Ball, Platform40, "top", -17,156,100);
        magic_moves.move(Ball, Platform41, "top", -16,159,100);
        magic_moves.move(Ball, Platform42, "top", -15,162,100);
        magic_moves.move(Ball, Platform43, "top", -14,165,100);
        magic_moves.move(Ball, Platform44, "down", 17,168,100);
        magic_moves.move(Ball, Platform45, "left", 184,171,100);


        if (Ball.transform.position.x>=192)
        {
            ball_script.victory = true;
        }
    }
}
