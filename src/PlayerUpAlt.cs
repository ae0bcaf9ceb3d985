/*
 * Each physics step while the ball isn't paused, hands the ball and both targets to
 * magic_moves.move with heights at the start y and 5.4 above it, at start.x plus start_x.
 */
using UnityEngine;

public class PlayerUpAlt : MonoBehaviour {

    GameObject ball;
    public GameObject TopTarget, DownTarget;
    ball_script bs;
    Vector3 start;
    public float start_x;
    // Use this for initialization
    void Start () {
        start = transform.position;
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }
	
	void FixedUpdate () {
        if (bs.paused) return;
        magic_moves.move(ball, TopTarget, "top", start.y+0f, start.x + start_x, 30f);
        magic_moves.move(ball, DownTarget, "down",start.y+5.4f, start.x + start_x, 30f);
    }
}
