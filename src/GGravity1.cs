/*
 * Moves a fixed set of objects on each physics step and marks the level as won. Start caches the
 * ball_script of Ball. FixedUpdate then runs unless that script reports paused. It passes the ball
 * and each of twelve mover objects to magic_moves.move, with a direction string and three numbers.
 * Finally it sets the static ball_script.victory once the ball's x reaches 106.
 */
using UnityEngine;

public class GGravity1 : MonoBehaviour
{
    public GameObject Ball;
    public GameObject CameraObject;
    public GameObject Mover1, Mover2, Mover3, Mover4, Mover6, Mover7, Mover8, Mover9, Mover10, Mover12, Mover13, Mover14;
    private ball_script bs;

    // Start is called before the first frame update
    void Start()
    {
        bs = Ball.GetComponent<ball_script>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Returning here skips both the moves and the victory check, so nothing advances while the
        // game is paused.
        if (bs.paused)
        {
            return;
        }

        magic_moves.move(Ball, Mover1, "top", 1f, 4f, 15f);
        magic_moves.move(Ball, Mover2, "top", 2f, 5f, 15f);
        magic_moves.move(Ball, Mover3, "top", 3f, 6f, 15f);
        magic_moves.move(Ball, Mover4, "top", 4f, 7f, 15f);
        magic_moves.move(Ball, Mover6, "down", 7f, 30f, 15f);
        magic_moves.move(Ball, Mover7, "down", 7f, 40f, 15f);
        magic_moves.move(Ball, Mover8, "down", 7f, 50f, 15f);
        magic_moves.move(Ball, Mover9, "top", 2f, 57.5f, 15f);
        magic_moves.move(Ball, Mover10, "right", 70f, 60f, 40f);
        magic_moves.move(Ball, Mover12, "down", 7f, 71f, 15f);
        magic_moves.move(Ball, Mover13, "down", 6f, 72f, 15f);
        magic_moves.move(Ball, Mover14, "down", 5f, 73f, 15f);

        if (Ball.transform.position.x >= 106)
        {
            ball_script.victory = true;
        }
    }
}
