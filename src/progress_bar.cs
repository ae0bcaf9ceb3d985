/*
 * Shows level progress on the progress_bar slider as the ball's x distance from its start over the
 * start-to-finish distance, and after game over drains the bar from its last value toward zero
 * over 120 physics steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class progress_bar : MonoBehaviour {
    GameObject ball, finish;
    ball_script bs;
    Slider bar;
    float cnt, last;
    private float fadeTime = 120;
    // Use this for initialization
    void Start () {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
        finish = GameObject.Find("Cube finish");
        bar = GameObject.Find("progress_bar").GetComponent<Slider>();
    }
	void FixedUpdate () {
        if (bs.gameOver)
        {
            cnt++;
            bar.value = (1 - cnt / fadeTime) * last;
            return;
        }
        bar.value = (ball.transform.position.x- bs.ball_start_pos) / (finish.transform.position.x-bs.ball_start_pos);
        last = bar.value;
    }
}
