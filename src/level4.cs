/*
 * On each unpaused physics step it shows PopupText with bounds 10 and 25, hands Platform2,
 * Platform3, Platform6 and Platform7 to magic_moves.move, and flags victory once Ball's x reaches
 * 77. bs is filled in Start and must exist before the first step.
 */
using UnityEngine;

public class level4 : MonoBehaviour
{
    public GameObject Ball;
    public GameObject cam;
    public UnityEngine.UI.Text PopupText;
    
    public GameObject Platform2;
    public GameObject Platform3;
    public GameObject Platform6;
    public GameObject Platform7;
    ball_script bs;
    public GameObject PauseB;
    public GameObject levelT;
    public GameObject barF ,barE, deathT;
    float c;
    void Start()
    {
        bs = Ball.GetComponent<ball_script>();
        c = 1;
    }

    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        magic_moves.popText(Ball, PopupText, 10, 25);
        magic_moves.move(Ball, Platform2, "top", 1f,  7,  5);
        // Platform3 is the only "right" move here, with 36 then 23.
        magic_moves.move(Ball, Platform3, "right",  36, 23, 10);
        magic_moves.move(Ball, Platform6, "down",-1f, 44, 10);
        magic_moves.move(Ball, Platform7, "top", 1f, 55, 10);
        
        if(Ball.transform.position.x>=77)
        {
            ball_script.victory = true;
        }
    }
}
