/*
 * Looks up the "ball" object once in Start, then on each unpaused physics step raises the shared
 * victory flag when its x reaches 32.13.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShortFinishTrigger : MonoBehaviour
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
        if (ball.transform.position.x >= 32.13f)
        {
            ball_script.victory = true;
        }
    }
}
