/*
 * On each unpaused physics step it hands Platform4 and Platform16 to magic_moves.move with fixed
 * numbers, and flags victory when the ball's x reaches 105. The bs filled in Start supplies the
 * pause flag.
 */
using UnityEngine;

public class level23 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform4, Platform16;
    ball_script bs;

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
        magic_moves.move(ball,Platform4, "top", 1, 20, 10);
        magic_moves.move(ball,Platform16, "top", -2, 53, 10);
        
        if(ball.transform.position.x>=105 )
        {
            ball_script.victory = true;
        }
    }

}
