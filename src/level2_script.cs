/*
 * This is a goal check only: while bs.paused is false, each physics step sets ball_script.victory
 * once Ball's x reaches 75. Start must have filled bs from Ball's ball_script first.
 */
using UnityEngine;

public class level2_script : MonoBehaviour
{
    
    public GameObject Ball, cam;
    ball_script bs;
    // Start is called before the first frame update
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
        if(Ball.transform.position.x>=75)
        {
            ball_script.victory = true;
        }

    }
}
