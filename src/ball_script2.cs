/*
 * Moves a rigid-body ball through a side-scrolling course under its own gravity force. Update and
 * FixedUpdate hand taps between them through tapped and stepped, and the physics step does all the
 * work. Before the first tap the ball only falls; the tap sets it moving at speed. After that,
 * each step keeps the forward speed and jumps while the ball is grounded and input is held. It
 * sets gameOver when raycasts find a wall ahead, a ceiling or floor edge or a side face, or when
 * the ball leaves the minH to maxH band. Game over and victory freeze the ball; pause and resume
 * freeze it and restore its velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ball_script2 : MonoBehaviour {

	[SerializeField]public float speed;
	private Rigidbody rb;
	private Collider cl;
	public GameObject cam;
	private camera_script cs;

	public bool started;
	public bool gameOver;
	public bool paused;
	public static bool victory;
	private float distToGround;
	private Vector3 velocityAtPause;

	public float gravity;
	public float previous_gravity;
	public int gravityFlipCooldown;

	public float minH;
	public float maxH;
	public float groundH;
	public ParticleSystem explode_particle;
	public Material groundMaterial;
	public Material fromMaterial;
	public Material toMaterial;
	private float t=0f;

	private bool particle_flag;
	private bool death_flag;
	private float particle_time;
	private float fade_time;
	private bool escapeReleased;
	// A tap released on a frame with no physics step is kept for the next step.
	private bool tapped, stepped;


	void Start () {
		started = false;
		gameOver = false;
		paused = false;
		victory = false;
		previous_gravity = gravity;
		gravityFlipCooldown = 0;
		rb = GetComponent <Rigidbody>();
		cl = GetComponent <Collider>();
		distToGround = cl.bounds.extents.y;
		minH = -6f;
		maxH = 10f;
		groundH = 0f;
		particle_time = 1f;
		fade_time = 0.1f;
		groundMaterial.Lerp(fromMaterial, toMaterial, 0f);
		particle_flag = true;
		escapeReleased = true;
		death_flag = true;
		cs = cam.GetComponent<camera_script>();
		if(explode_particle == null)
			explode_particle = GameObject.Find("explode_effect").GetComponent<ParticleSystem>();
	}

	bool TapReleased() {
		// && binds tighter than ||, so the screen-height limit applies only to the mouse and the
		// keys always count. With res_y at 1920, a click must be released below 1600 pixels,
		// outside the top sixth.
		return Input.mousePosition.y<PlayerPrefs.GetInt("res_y")*5/6 && Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow);
	}

	/// <summary>
	/// When stepped is already true, a physics step ran earlier this frame and polled the release
	/// itself, so only releases on frames without a step are stored.
	/// </summary>
	void Update () {
		if(!stepped && TapReleased())
			tapped = true;
		stepped = false;
	}

	void FixedUpdate () {
		if(!paused && !cs.free_cam){
			// groundH records the last height at which the ball stood on something.
			if(IsGrounded())
				groundH = transform.position.y;

			if (!started) {
				rb.AddForce (new Vector3 (0, gravity, 0));
				rb.velocity = new Vector3 (0, rb.velocity.y, 0);
				//changes direction and starts
				if(tapped || TapReleased()){
					rb.velocity = new Vector3 (speed, 0, 0);
					started = true;
				}
			} else if (gameOver) {
				explode_particle.transform.position = transform.position;
				rb.velocity = new Vector3 (0, 0, 0);
				rb.constraints = RigidbodyConstraints.FreezePosition| RigidbodyConstraints.FreezeRotation;//gmae over

				// fade_time drops by 0.005 per step from 0.1, so the ground material blends from
				// fromMaterial toward toMaterial over 20 steps.
				groundMaterial.Lerp(fromMaterial, toMaterial, (0.1f-fade_time)/0.1f);
				particle_time -= 0.005f;
				fade_time -= 0.005f;
				if(particle_flag){
					explode_particle.Play();
					particle_flag = false;
				}
			} else if (victory) {
				rb.constraints = RigidbodyConstraints.FreezePosition| RigidbodyConstraints.FreezeRotation;
				started = false;
			} else {
				// A gravity change starts a cooldown that is decremented in the same step, so the
				// vertical checks below are skipped for the flip step and the 18 steps after it.
				if (gravity != previous_gravity)
					gravityFlipCooldown = 20;
				previous_gravity = gravity;

				if (gravityFlipCooldown > 0)
					gravityFlipCooldown--;

				//creating vertical points
				Vector3 low_raycast = new Vector3 (transform.position.x, transform.position.y - 0.25f, transform.position.z);
				Vector3 high_raycast = new Vector3 (transform.position.x, transform.position.y + 0.25f, transform.position.z);

				//creating horizontal points
				Vector3 behind_raycast = new Vector3 (transform.position.x - 0.2f, transform.position.y, transform.position.z);
				Vector3 ahead_raycast = new Vector3 (transform.position.x + 0.2f, transform.position.y, transform.position.z);

				//creating bottom circumfrence points
				Vector3 bottom_point = new Vector3 (transform.position.x, transform.position.y - 0.33f, transform.position.z);

				// -Vector3.left points along +x, so these casts look ahead. Something ahead at the
				// lower point ends the run only while the ball is airborne; something at the upper
				// point always ends it.
				if(!IsGrounded() && Physics.Raycast(low_raycast, -Vector3.left, distToGround + 0.1f)){
					Debug.Log(111111);
					gameOver = true;
				}

				if(Physics.Raycast(high_raycast, -Vector3.left, distToGround + 0.1f)){
					Debug.Log(222222);
					gameOver = true;
				}

				//gameplay height limit
				if(transform.position.y < minH || transform.position.y > maxH){
					Debug.Log(333333);
					gameOver = true;
				}

				//checking face collisions
				if(Physics.Raycast(bottom_point, -Vector3.forward, distToGround + 0.1f)){
					Debug.Log(66666);
					gameOver = true;
				}
				if(Physics.Raycast(bottom_point, -Vector3.back, distToGround + 0.1f)){
					Debug.Log(66666);
					gameOver = true;
				}



				//checking vertical collisions
				if(gravityFlipCooldown==0 && gravity<0 && (Physics.Raycast(behind_raycast, -Vector3.down, distToGround + 0.1f) || Physics.Raycast(ahead_raycast, -Vector3.down, distToGround + 0.1f))){
					Debug.Log(44444);
					gameOver = true;
				} else if(gravityFlipCooldown==0 && gravity>0 && (Physics.Raycast(behind_raycast, -Vector3.up, distToGround + 0.1f) || Physics.Raycast(ahead_raycast, -Vector3.up, distToGround + 0.1f))){
					Debug.Log(55555);
					gameOver = true;
				}



				//jumping
				if(IsGrounded() && Input.mousePosition.y<PlayerPrefs.GetInt("res_y")*5/6 && (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))){ // jump on space key or click
					if(gravity < 0)
						rb.velocity = new Vector3 (rb.velocity.x, 11.5f, 0);
					else
						rb.velocity = new Vector3 (rb.velocity.x, -11.5f, 0);
				}

				//general movement
				if(rb.velocity.x > speed){
					rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, 0);
				}else{
					rb.velocity = new Vector3(speed, rb.velocity.y, 0);
				}

				rb.AddForce (new Vector3 (0, gravity, 0));
			}
		}
		if(Input.GetKeyUp(KeyCode.Escape))
			escapeReleased = true;
		tapped = false; stepped = true;
	}

	/// <summary>
	/// Casts toward the gravity side from 0.3 behind the centre, reaching 0.17 past the collider's
	/// half-height.
	/// </summary>
	bool IsGrounded() {
		Vector3 behind_raycast = new Vector3(transform.position.x - 0.3f, transform.position.y, transform.position.z);
		if(gravity < 0)
			return Physics.Raycast (behind_raycast, -Vector3.up, distToGround + 0.17f);
		else
			return Physics.Raycast (behind_raycast, -Vector3.down, distToGround + 0.17f);
	}

	/// <summary>
	/// Only position is frozen, so rotation may continue; resume restores the saved velocity.
	/// </summary>
	void pause(){
		paused = true;
		velocityAtPause = rb.velocity;
		rb.constraints = RigidbodyConstraints.FreezePosition;
	}

	void resume(){
		paused = false;
		rb.constraints = RigidbodyConstraints.None;
		rb.velocity = velocityAtPause;
	}
}
