/*
 * Acts as a jump pad. On each physics step it checks whether the ball is within 20 units along x,
 * inside this collider's half-width, less than 1.5 units above the pad (below it when bs.gravity
 * is positive) and grounded. When all of these hold, it sets the ball's vertical velocity to speed
 * away from the pad and plays the jump sound.
 */
using UnityEngine;

public class shoot : MonoBehaviour {

    public GameObject ball;
    Rigidbody rb;
    Collider cl;
    ball_script bs;
    float distToGround;

    public float speed;
    camera_script cs;
    sfx_manager sfx;
    float bound;
	// Use this for initialization
	void Start () {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
        rb = ball.GetComponent<Rigidbody>();
        cl = ball.GetComponent<Collider>();
        // Half the ball's height; IsGrounded casts its ray 0.25 beyond this.
        distToGround = cl.bounds.extents.y;
        cs = Camera.main.GetComponent<camera_script>();
        sfx = GameObject.Find("sfx").GetComponent<sfx_manager>();
        bound = GetComponent<Collider>().bounds.extents.x;
    }
	
	void FixedUpdate () {
        float dif_x = ball.transform.position.x - transform.position.x;
        float dif_y = ball.transform.position.y - transform.position.y;
        if (dif_x > 20f || dif_x < -20f)
        {
            return;
        }
        if (bs.gravity <0 && dif_x < bound && dif_x > -bound && dif_y >0 && dif_y < 1.5f && IsGrounded())
        {
            // Keeps the horizontal speed and zeroes z. The velocity is set again on every step the
            // conditions hold, but the sound starts only when the source is idle.
            rb.velocity = new Vector3(rb.velocity.x, speed, 0f);
            sfx.PlayjumpSound2();
        }
        if (bs.gravity > 0 && dif_x < bound && dif_x > -bound && dif_y <0 && dif_y > -1.5f && IsGrounded())
        {
            rb.velocity = new Vector3(rb.velocity.x, -1 * speed, 0f);
            sfx.PlayjumpSound2();
        }
    }
    /// <summary>
    /// Casts from the ball's center toward the pad side: -Vector3.up points down under negative
    /// gravity, and -Vector3.down points up otherwise.
    /// </summary>
    bool IsGrounded()
    {
        if (bs.gravity < 0)
            return Physics.Raycast(ball.transform.position, -Vector3.up, distToGround + 0.25f);
        else
            return Physics.Raycast(ball.transform.position, -Vector3.down, distToGround + 0.25f);
    }
}
