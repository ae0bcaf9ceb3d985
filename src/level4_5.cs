/*
 * On each unpaused physics step it hands eight platforms to magic_moves.move, makes one camera
 * call and flags victory at x 83. The calls run in the order written, not in the order of the
 * fields or of their fifth numbers.
 */
using UnityEngine;

public class level4_5 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    public GameObject Platform2;

    public GameObject Platform4;
    public GameObject Platform5;
    public GameObject Platform6;
    public GameObject Platform7;
    public GameObject Platform8;
    public GameObject Platform9;
    public GameObject Platform12;
    ball_script bs;
    camera_script cs;
    public UnityEngine.UI.Text PopupText, PopupTextTwo;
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
        magic_moves.move(ball, Platform2, "down", -1, 16, 10);

        magic_moves.move(ball, Platform4, "top", 1, 23, 10);
        
        magic_moves.move(ball, Platform12, "top", 1, 37, 10);
      

        // Platform5 to Platform8 form a run: fifth values 46 to 49 and fourth values 1 to 4, all
        // with a last argument of 5.
        magic_moves.move(ball, Platform5, "top", 1, 46, 5);
        magic_moves.move(ball, Platform6, "top", 2, 47, 5);
        magic_moves.move(ball, Platform7, "top", 3, 48, 5);
        magic_moves.move(ball, Platform8, "top", 4, 49, 5);

        magic_moves.move(ball, Platform9, "down", 3, 66, 10);
        

        // The camera call's 56 to 65 falls between Platform8's 49 and Platform9's 66.
        magic_moves.movecam(ball, cam, "top", 8, 56, 65, 5);
        
        if (ball.transform.position.x >= 83)
        {
            ball_script.victory = true;
        }
    }
}
