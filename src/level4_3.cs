/*
 * On each unpaused physics step it hands seven platforms to magic_moves.move, makes two
 * magic_moves.movecam calls, and flags victory at x 72.5. The three "top" moves step their fifth
 * values through 24, 26 and 28 with fourth values 1 to 3. The three "down" moves mirror that at
 * 43, 45 and 47, with fourth values from 3 down to 1.
 */
using UnityEngine;

public class level4_3 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform2;

    public GameObject Platform5;
    public GameObject Platform7;
    public GameObject Platform9;

    public GameObject Platform11;
    public GameObject Platform13;
    public GameObject Platform15;
    ball_script bs;
    camera_script cs;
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
        magic_moves.move(ball, Platform2, "left", 10, 1, 5f);
        magic_moves.move(ball, Platform5, "top", 1, 24, 5);
        magic_moves.move(ball, Platform7, "top", 2, 26, 5);
        magic_moves.move(ball, Platform9, "top", 3, 28, 5);

        // The camera calls use 32 to 49 and 50 to 60 as their fifth and sixth numbers, so the
        // ranges meet without overlapping.
        magic_moves.movecam(ball, cam, "top", 7, 32, 49, 5);
        magic_moves.move(ball, Platform11, "down", 3, 43, 5);
        magic_moves.move(ball, Platform13, "down", 2, 45, 5);
        magic_moves.move(ball, Platform15, "down", 1, 47, 5);
        magic_moves.movecam(ball, cam, "down", 4, 50, 60, 5);


        if (ball.transform.position.x>=72.5)
        {
            ball_script.victory = true;
        }
    }
}
