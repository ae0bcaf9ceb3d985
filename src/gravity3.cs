using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint level: shows MessageText near the ball's start position, and declares victory at x 93.
/// </summary>
public class gravity3 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cameraObject;
    private ball_script bs;
    public Text MessageText;

    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }

        // The hint range is relative to the ball's start, from 1 unit before it to 3 units after
        // it.
        magic_moves.popText(ball, MessageText, bs.ball_start_pos - 1, bs.ball_start_pos + 3);

        // The victory flag is static.
        if (ball.transform.position.x >= 93)
        {
            ball_script.victory = true;
        }
    }
}
