/*
 * Each unpaused physics step keeps bs.minH and bs.maxH 7 below and above bs.groundH, and raises
 * the shared victory flag once the ball reaches x 162.2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NarrowHeightStage : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    ball_script bs;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        bs.minH = bs.groundH - 7;
        bs.maxH = bs.groundH + 7;
        if (ball.transform.position.x >= 162.2)
        {
            ball_script.victory = true;
        }
    }
}
