/*
 * On each unpaused step it shows PopupText, moves Platform3 through magic_moves, and flags victory
 * at x 124.
 */
using UnityEngine;

public class level24 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;

    public GameObject Platform3;
    ball_script bs;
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
        // The bounds sit one below and three above bs.ball_start_pos, so a start of 2 gives 1 and
        // 5.
        magic_moves.popText(ball, PopupText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.move(ball, Platform3, "down", 5, 12, 3.5f);

        if(ball.transform.position.x>=124)
        {
            ball_script.victory = true;
        }
    }
}
