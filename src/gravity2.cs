/*
 * On each unpaused physics step, passes seven movers to magic_moves.move with a direction string
 * and three numbers. It then sets the static ball_script.victory once the ball's x reaches 55.2.
 * Start caches the ball_script whose paused flag gates all of this.
 */
using UnityEngine;

public class gravity2 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cameraObject;
    public GameObject Mover7, Mover8, Mover9, Mover11, Mover12, Mover13, Mover15;
    private ball_script bs;

    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Pausing skips the movers and the victory check alike.
        if (bs.paused)
        {
            return;
        }

        magic_moves.move(ball, Mover7, "top", -1f, 19f, 10f);
        magic_moves.move(ball, Mover8, "top", 0f, 19.5f, 10f);
        magic_moves.move(ball, Mover9, "top", 1f, 20f, 10f);
        magic_moves.move(ball, Mover11, "down", 2f, 33f, 10f);
        magic_moves.move(ball, Mover12, "down", 1f, 33.5f, 10f);
        magic_moves.move(ball, Mover13, "down", 0f, 34f, 10f);
        magic_moves.move(ball, Mover15, "right", 53.2f, 45f, 15f);
        if (ball.transform.position.x >= 55.2)
        {
            ball_script.victory = true;
        }
    }
}
