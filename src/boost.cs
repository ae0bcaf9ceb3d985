/*
 * Acts as a speed pad for one ball. Each physics step it compares the ball's position with the
 * pad's. The pad fires when the ball is within its half-width, grounded, and within 1.5 units on
 * the side from which gravity presses it onto the pad. The ball's x velocity then becomes
 * boost_speed. Its y velocity becomes 11.5 away from the pad when a jump input is held, or 0.7
 * otherwise. The first such contact also plays the boost sound.
 */
using UnityEngine;

public class boost : MonoBehaviour {

	public GameObject ball;
	private Rigidbody rb;
	private Collider cl;
	private float distToGround;
	private float bound;
	public float boost_speed;
	private ball_script bs;
	private camera_script cs;
	private sfx_manager sfx;
	private bool soundReady;

	void Start () {
		rb = ball.GetComponent<Rigidbody>();
		cl = ball.GetComponent<Collider>();
		distToGround = cl.bounds.extents.y;
		// Half of the pad's width in x; the ball must lie within ± this distance of the pad's
		// centre.
		bound = GetComponent<Collider>().bounds.extents.x;
		bs = ball.GetComponent<ball_script>();
		cs = Camera.main.GetComponent<camera_script>();
		sfx = GameObject.Find("sfx").GetComponent<sfx_manager>();
		soundReady = true;
	}

	void FixedUpdate () {
		float diff_x = transform.position.x - ball.transform.position.x;
		float diff_y = ball.transform.position.y - transform.position.y;
		//ouside flip
		if(bs.gravity<0 && diff_x<bound && diff_x>-bound && diff_y>0 && diff_y<1.5 && IsGrounded() && (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))){
			Debug.Log("yy");
			rb.velocity = new Vector3(boost_speed, 11.5f, 0);
		//outside and (in||bouncy)
		}else if (bs.gravity<0 && diff_x<bound && diff_x>-bound && diff_y>0 && diff_y<1.5 && IsGrounded()){
			rb.velocity = new Vector3(boost_speed, 0.7f, 0);
		//inside flip
		} else if(bs.gravity>0 && diff_x<bound && diff_x>-bound && diff_y<0 && diff_y>-1.5 && IsGrounded() && (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))){
			rb.velocity = new Vector3(boost_speed, -11.5f, 0);
		//inside and (out or bouncy)
		} else if (bs.gravity>0 && diff_x<bound && diff_x>-bound && diff_y<0 && diff_y>-1.5 && IsGrounded()) {
			rb.velocity = new Vector3(boost_speed, 0.7f, 0);
		}

		if((bs.gravity<0 && diff_x<bound && diff_x>-bound && diff_y>0 && diff_y<1.5 && IsGrounded()) || (bs.gravity>0 && diff_x<bound && diff_x>-bound && diff_y<0 && diff_y>-1.5 && IsGrounded())){
			// soundReady is never reset here, so the boost sound plays only once per pad.
			if(soundReady){
				sfx.PlayBoostSound();
				soundReady = false;
			}
		}
	}

	/// <summary>
	/// Casts from the ball's centre toward its gravity side, reaching 0.2 past its half-height.
	/// </summary>
	bool IsGrounded() {
		if(bs.gravity < 0)
			return Physics.Raycast (ball.transform.position, -Vector3.up, distToGround + 0.2f);
		else
			return Physics.Raycast (ball.transform.position, -Vector3.down, distToGround + 0.2f);
	}
}
