/*
 * Rolls the camera about its z axis by speed degrees each physics step once the ball has started
 * and while it is not paused; free camera mode resets the roll to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class camera_rotate : MonoBehaviour {
	public float speed;
	private ball_script bs;
	private camera_script cs;
	

	void Start () {
		bs = GameObject.Find("ball").GetComponent<ball_script>();
		cs = GetComponent<camera_script>();
	}
	
	void FixedUpdate () {
		if(cs.free_cam)
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
		else if(!bs.paused && bs.started)
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + speed);
	}
}
