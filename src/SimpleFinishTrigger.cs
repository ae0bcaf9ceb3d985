/*
 * Caches the object named "ball" in Start and, every unpaused physics step, raises the shared
 * victory flag once its x is at least 74.5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SimpleFinishTrigger : MonoBehaviour
{
    GameObject ball;
    ball_script bs;
    void Start()
    {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        if (ball.transform.position.x >= 74.5f)
        {
            ball_script.victory = true;
        }
    }
}
