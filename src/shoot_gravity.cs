using UnityEngine;

public class shoot_gravity : MonoBehaviour {
    GameObject ball, cam;
    Rigidbody rb;
    Collider cl;
    ball_script bs;
    float distToGround;
    camera_script cs;
    public float speed;
    public float gravity_dist;

    /// <summary>
    /// launchUp and launchDown latch once the ball is grounded on the pad and are never cleared
    /// here. upKickReady and downKickReady make each velocity kick fire only once.
    /// </summary>
    bool launchUp,launchDown,upKickReady,downKickReady;
	// Use this for initialization
	void Start () {
        ball = GameObject.Find("ball");
        cam = Camera.main.gameObject;
        rb = ball.GetComponent<Rigidbody>();
        cl = ball.GetComponent<Collider>();
        bs = ball.GetComponent<ball_script>();
        cs = cam.GetComponent<camera_script>();
        distToGround = cl.bounds.extents.y;
        launchUp = false;
        launchDown = false;
        upKickReady = true;
        downKickReady = true;
    }
	
	void FixedUpdate () {
        float dif_x = ball.transform.position.x - transform.position.x;
        float dif_y = ball.transform.position.y - transform.position.y;
        // Uses half the local x scale rather than collider bounds as shoot does, so it matches the
        // collider only for a unit-wide mesh.
        float bound = transform.localScale.x / 2;

        // Only pads within 10 units horizontally are checked, half the range used in shoot.
        if (dif_x > 10f || dif_x < -10f)
        {
            return;
        }
        
        if (bs.gravity <0 && dif_x < bound && dif_x > -bound && dif_y >0 && dif_y < 1.5f && IsGrounded())
        {
            launchUp = true;
        }
        if (bs.gravity > 0 && dif_x < bound && dif_x > -bound && dif_y <0 && dif_y > -1.5f && IsGrounded())
        {
            launchDown = true;
        }

        // Once latched, change_gravity runs every step while the ball stays within 10 units. If
        // both flags are set, launchUp takes precedence.
        if(launchUp)
        {
            magic_moves.change_gravity(ball, cam, "top",transform.position.y, transform.position.y + gravity_dist,transform.position.x-0.5f,transform.position.x+1.5f, 1);

            if(upKickReady)
            {
                rb.velocity = new Vector3(rb.velocity.x, speed, 0f);
                bs.gravityCooldown = 60;
                upKickReady = false;
            }
            
        }
        else if(launchDown)
        {
            magic_moves.change_gravity(ball, cam, "down", transform.position.y, transform.position.y + gravity_dist, transform.position.x - 0.5f, transform.position.x + 1.5f, 1);
            
            if (downKickReady)
            {
                rb.velocity = new Vector3(rb.velocity.x, -1*speed, 0f);
                bs.gravityCooldown = 60;
                downKickReady = false;
            }
        }
        

    }
    bool IsGrounded()
    {
        // Casts toward whichever side gravity pulls, with 0.3 of slack beyond the ball's
        // half-height.
        if (bs.gravity < 0)
            return Physics.Raycast(ball.transform.position, -Vector3.up, distToGround + 0.3f);
        else
            return Physics.Raycast(ball.transform.position, -Vector3.down, distToGround + 0.3f);
    }
}
