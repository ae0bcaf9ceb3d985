/*
 * No platforms are scripted. Once unpaused, each physics step only checks whether the ball's x has
 * passed 99 and, if so, sets the static ball_script.victory.
 */
using UnityEngine;

public class level22 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    ball_script bs;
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
        if (ball.transform.position.x>99)
        {
            ball_script.victory = true;
        }
    }
}
