using UnityEngine;

/// <summary>
/// Short scripted gravity level with three movers and victory at x 52.
/// </summary>
public class gravity1 : MonoBehaviour
{
    public GameObject Ball;
    public GameObject CameraObject;
    public GameObject Mover7, Mover9, Mover10;
    private ball_script bs;

    // Start is called before the first frame update
    void Start()
    {
        bs = Ball.GetComponent<ball_script>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Nothing moves while the game is paused.
        if (bs.paused)
        {
            return;
        }

        magic_moves.move(Ball, Mover7, "down", 7f, 22f, 8f);
        magic_moves.move(Ball, Mover9, "top", 9f, 29f, 8f);
        magic_moves.move(Ball, Mover10, "down", 7f, 34f, 8f);

        // The victory flag is static on ball_script.
        if (Ball.transform.position.x >= 52)
        {
            ball_script.victory = true;
        }
    }
}
