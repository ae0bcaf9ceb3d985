/*
 * Moves this object onto the ball every frame so its TrailRenderer draws the ball's path.
 */
using UnityEngine;

public class trail_script : MonoBehaviour {
    GameObject ball;
    ball_script bs;
    TrailRenderer tr;
    void Start () {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
        tr = GetComponent<TrailRenderer>();
    }
	
	void Update () {
		transform.position = ball.transform.position;
	}
}
