/*
 * Finds the "ball" object in Start and, on each unpaused physics step, raises the shared victory
 * flag once its x reaches 69.39.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlainFinishTrigger : MonoBehaviour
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
        if (ball.transform.position.x >= 69.39f)
        {
            ball_script.victory = true;
        }
    }
}
