/*
 * Each physics step while the ball isn't paused, hands the ball and both targets to
 * magic_moves.move with heights 2.5 below and 2.9 above the start y, at start.x plus start_x.
 */
using UnityEngine;

public class PlayerDownAlt : MonoBehaviour {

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
        magic_moves.move(ball, TopTarget, "top", start.y - 2.5f, start.x+start_x, 30f);
        magic_moves.move(ball, DownTarget, "down", start.y+2.9f, start.x + start_x, 30f);
    }
}
