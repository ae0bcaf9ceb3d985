/*
 * Lets the ball jump off this object. On each frame, while it has not fired and the ball is closer
 * than radius, a click or a held Space or Up arrow key triggers the jump. The trigger records the
 * ball's height as groundH, spawns the particle prefab here, calls the ball_script jump and hides
 * this object.
 */
using UnityEngine;

public class jump_cube : MonoBehaviour
{
    private ball_script bs;
    private GameObject ball;
    private Vector3 dist;
    public GameObject particle;
    private bool jumped;
    public float radius = 0.75f;

    // Start is called before the first frame update
    void Start()
    {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }
    // Update is called once per frame
    void Update()
    {
        dist = transform.position - ball.transform.position;
        if (jumped == false && (dist.magnitude < radius))
        {
            if (Input.GetMouseButtonDown(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))
            {
                bs.groundH = ball.transform.position.y;

                var parsys = Instantiate(particle, transform.position, transform.rotation);
                var particles = parsys.GetComponent<ParticleSystem>();
                // When ball_script gravity is positive, the particles get a gravity modifier of
                // -1.5, which reverses the pull of physics gravity on them.
                if (bs.gravity > 0)
                {
                    var main = particles.main;
                    main.gravityModifier = -1.5f;
                }
                particles.Play();

                // jumped, together with SetActive(false), keeps this jump from firing twice.
                jumped = true;
                bs.jump();
                gameObject.SetActive(false);
            }
        }
    }
}
