/*
 * Places the camera after each frame's movement. LateUpdate picks one positioning mode in priority
 * order: lock, follow, free drag, or plain horizontal tracking. It then applies a zoom pulse and,
 * if Shake started one, a shake that overrides x and y. Shake turns follow off, so once a shake
 * ends the camera tracks only x until follow is set again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class camera_script : MonoBehaviour {
	private GameObject ball;
	private Vector3 offset;
	public bool camera_lock;
	public bool follow;
	public bool gravity_inverse;
    public bool free_cam;
	private float cam_change;
	private Rigidbody rb;
	public float follow_distance;
	private float free_cam_speed;
	public int zoom;

	private bool shake_flag;
	public float duration;
	public float magnitude;
	private float elapsed;
	private Vector3 originalCamPos;
	private Vector3 originalCamRot;

	private Vector3 pre;
	private Vector3 dif;
	private bool isTouching;

	private void Start()
	{
		//ball instance
		ball = GameObject.Find("ball");
		transform.position = ball.transform.position + new Vector3(0,3.15f,-7);
		// The offset is (0, 3.15, −7); the later modes reuse its x.
		offset = transform.position - ball.transform.position;
		camera_lock = false;
        rb = GetComponent<Rigidbody>();
        follow_distance = 3.15f;
        free_cam_speed = 1f;
        elapsed = 0f;
        shake_flag = false;
        zoom = 0;
        pre = Vector3.zero;
        dif = Vector3.zero;
        isTouching = false;

        duration = 0.2f;
        magnitude = 0.3f;
    }

	void LateUpdate () {
		if(camera_lock){
			transform.position = new Vector3(ball.transform.position.x + offset.x, ball.transform.position.y + offset.y, transform.position.z);
		}else if(follow){
			if(!gravity_inverse)
				cam_change = Mathf.Abs(transform.position.y - ball.transform.position.y - follow_distance)*(transform.position.y - ball.transform.position.y - follow_distance)*-0.07f;
			else
				cam_change = Mathf.Abs(transform.position.y - ball.transform.position.y + follow_distance)*(transform.position.y - ball.transform.position.y + follow_distance)*-0.07f;
            transform.position = new Vector3(ball.transform.position.x + offset.x, transform.position.y + cam_change, transform.position.z);
        }else if(free_cam){
			magic_moves.move(ball, Camera.main.gameObject, "out", -14f, -100f, 120f);
			if(!isTouching && Input.GetMouseButton(0)){
				isTouching = true;
				pre = Input.mousePosition;
			} else if(!Input.GetMouseButton(0)){
				isTouching = false;
			}

			// While touching, dif is the pointer movement since the last frame, and the camera
			// moves opposite it at 0.03 units per pixel. After release dif shrinks by 0.9 each
			// frame, so the camera glides to a stop.
			if(isTouching){
				dif = pre - Input.mousePosition;
				pre = Input.mousePosition;
			}else{
				dif = dif*0.9f;
			}

			transform.position = new Vector3(transform.position.x + dif.x*0.03f, transform.position.y + dif.y*0.03f, transform.position.z);
		}else{
			transform.position = new Vector3(ball.transform.position.x + offset.x, transform.position.y, transform.position.z);
        }

		// zoom 1 pulls back 0.5 per frame until z reaches −8, then zoom 2 returns until −7 and
		// clears it: two frames each way starting from −7.
		if(zoom == 1){
			cam_change = -0.5f;
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + cam_change);
			if(transform.position.z<=-8)
				zoom = 2;
		}else if(zoom == 2){
			cam_change = 0.5f;
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + cam_change);
			if(transform.position.z>=-7)
				zoom = 0;
		}

		if (shake_flag)
		{
			if(elapsed < duration){
				elapsed += Time.deltaTime;

				float percentComplete = elapsed / duration;         
				// damper stays 1 for the first 75% of the shake, then falls linearly to 0: at
				// 87.5% it is 0.5.
				float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

				// map value to [-1, 1]
				float x = Random.value * 2.0f - 1.0f;
				float y = Random.value * 2.0f - 1.0f;
				x *= magnitude * damper;
				y *= magnitude * damper;

					transform.position = new Vector3(originalCamPos.x+x, originalCamPos.y+y, transform.position.z);

			}else{

				shake_flag = false;
				transform.position = originalCamPos;
			}
		}
	}

	/// <summary>
	/// Ignored while a shake runs, so the saved position is the one from before the first shake.
	/// </summary>
	public void Shake()
	{
		if(!shake_flag){
			originalCamPos = transform.position;
			originalCamRot = transform.eulerAngles;
			shake_flag = true;
			elapsed = 0f;
			follow = false;
		}
	}
}
