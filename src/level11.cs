/*
 * On each unpaused physics step it shows two popups, keeps bs.minH and bs.maxH six units either
 * side of bs.groundH, blends SegmentMaterial1 by the ball's x, and flags victory at x 316.5.
 */
using UnityEngine;

public class level11 : MonoBehaviour
{
    public UnityEngine.UI.Text PopupText, PopupTextTwo;
    public GameObject ball;
    public GameObject cam;
    ball_script bs;
    public Material SegmentMaterial1, SegmentMaterial2, SegmentMaterial3;
    private float t;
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
        magic_moves.popText(ball, PopupText, 0, 13);
        magic_moves.popText(ball, PopupTextTwo, 314, 318);
        bs.minH = bs.groundH - 6;
        bs.maxH = bs.groundH + 6;
        // This is the progress fraction: x 155 gives t 0.5, so SegmentMaterial1 takes values
        // halfway from SegmentMaterial2 to SegmentMaterial3, while x 0 gives 0.
        t = ball.transform.position.x / 310;
        SegmentMaterial1.Lerp(SegmentMaterial2, SegmentMaterial3, t);
        if (ball.transform.position.x>=316.5)
        {
            ball_script.victory = true;
        }
    }
}
