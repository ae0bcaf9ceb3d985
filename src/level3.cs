/*
 * On each unpaused physics step it makes two magic_moves.movecam calls for the camera, shows
 * PopupText with bounds 31 and 70, and flags victory at x 114.
 */
using UnityEngine;

public class level3 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cam;
    ball_script bs;
    public UnityEngine.UI.Text PopupText;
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
        // The two calls' fifth and sixth numbers, 83 to 100 and 102 to 130, do not overlap.
        magic_moves.movecam(ball, cam, "top", 7, 83, 100, 5);
        magic_moves.movecam(ball, cam, "down", 4, 102, 130, 15);

        magic_moves.popText(ball, PopupText, 31, 70);

        if(ball.transform.position.x>=114)
        {
            ball_script.victory = true;
        }
    }
}
