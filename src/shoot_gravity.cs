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
    /// flag1 and flag2 latch once the ball is grounded on the pad and are never cleared here. flag3
    /// and flag4 make each velocity kick fire only once.
    /// </summary>
    bool flag1,flag2,flag3,flag4;
	// Use this for initialization
	void Start () {
        ball = GameObject.Find("ball");
        cam = Camera.main.gameObject;
        rb = ball.GetComponent<Rigidbody>();
        cl = ball.GetComponent<Collider>();
        bs = ball.GetComponent<ball_script>();
        cs = cam.GetComponent<camera_script>();
        distToGround = cl.bounds.extents.y;
        flag1 = false;
        flag2 = false;
        flag3 = true;
        flag4 = true;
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
            flag1 = true;
        }
        if (bs.gravity > 0 && dif_x < bound && dif_x > -bound && dif_y <0 && dif_y > -1.5f && IsGrounded())
        {
            flag2 = true;
        }

        // Once latched, change_gravity runs every step while the ball stays within 10 units. If
        // both flags are set, flag1 takes precedence.
        if(flag1)
        {
            magic_moves.change_gravity(ball, cam, "top",transform.position.y, transform.position.y + gravity_dist,transform.position.x-0.5f,transform.position.x+1.5f, 1);

            if(flag3)
            {
                rb.velocity = new Vector3(rb.velocity.x, speed, 0f);
                bs.gravityCooldown = 60;
                flag3 = false;
            }
            
        }
        else if(flag2)
        {
            magic_moves.change_gravity(ball, cam, "down", transform.position.y, transform.position.y + gravity_dist, transform.position.x - 0.5f, transform.position.x + 1.5f, 1);
            
            if (flag4)
            {
                rb.velocity = new Vector3(rb.velocity.x, -1*speed, 0f);
                bs.gravityCooldown = 60;
                flag4 = false;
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
