/*
 * On each unpaused physics step it shows PopupText through magic_moves.popText with bounds 14 and
 * 22, and flags victory once the ball's x passes 56.
 */
using UnityEngine;

public class level21 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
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
        magic_moves.popText(ball, PopupText, 14, 22);
        // The test is strictly greater, so an x of exactly 56 does not yet count.
        if (ball.transform.position.x > 56)
        {
            ball_script.victory = true;
        }
    }
}
