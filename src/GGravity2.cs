/*
 * Runs one level's per-step logic on top of ball_script and camera_script. Start caches the ball's
 * ball_script and the camera's camera_script, and lowers the dynamic friction of the material on
 * the ball's collider. On each unpaused physics step it adjusts the ball and camera flags and
 * hands eighteen movers to magic_moves.move. It then sets the static ball_script.victory once the
 * ball's x reaches 132.5.
 */
using UnityEngine;

public class GGravity2 : MonoBehaviour
{
    public GameObject ball;
    public GameObject cameraObject;
    public GameObject Mover5, Mover6, Mover8, Mover2, Mover10, Mover12, Mover14, Mover16, Mover17, SpecialMover1, SpecialMover2, Mover18, Mover20, Mover21, Mover22, Mover23, Mover25, Mover26;
    private ball_script bs;
    private camera_script cs;
    private Rigidbody crb;
    private Collider cl;

    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cs = cameraObject.GetComponent<camera_script>();
        crb = cameraObject.GetComponent<Rigidbody>();
        cl = ball.GetComponent<Collider>();
        // This is set once in Start, so the lowered friction holds for the whole level.
        cl.material.dynamicFriction = 0.1f;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        float ball_pos_x = ball.transform.position.x;

        // minH becomes -12 once the ball passes x 20, and nothing here sets it back, even if the
        // ball returns below 20.
        if (ball_pos_x > 20){bs.minH = -12;}

        // camera_lock is cleared and follow is set on every unpaused step, so any change another
        // script makes to them between steps is overridden here.
        cs.camera_lock = false;
        magic_moves.move(ball, Mover5, "top", 1f, 21f, 15f);
        magic_moves.move(ball, Mover6, "top", 1f, 20f, 15f);
        magic_moves.move(ball, Mover8, "down", 4f, 45f, 25f);
        magic_moves.move(ball, Mover2, "down", 1.5f, 1f, 30f);
        magic_moves.move(ball, Mover10, "top", -3f, 69f, 20f);
        magic_moves.move(ball, Mover12, "top", -7f, 79f, 10f);
        magic_moves.move(ball, Mover14, "top", -7f, 79f, 10f);
        magic_moves.move(ball, Mover16, "top", -7f, 80f, 10f);
        magic_moves.move(ball, Mover17, "top", -7f, 80f, 10f);
        magic_moves.move(ball, SpecialMover1, "top", -7f, 79f, 10f);
        magic_moves.move(ball, SpecialMover2, "top", -7f, 80f, 10f);
        magic_moves.move(ball, Mover18, "down", -7f, 90f, 15f);
        magic_moves.move(ball, Mover20, "down", -7f, 101f, 25f);
        magic_moves.move(ball, Mover21, "down", -7f, 103f, 25f);
        magic_moves.move(ball, Mover22, "down", -7f, 105f, 25f);
        magic_moves.move(ball, Mover23, "down", -7f, 107f, 25f);
        magic_moves.move(ball, Mover25, "down", -10f, 102f, 25f);
        magic_moves.move(ball, Mover26, "down", -10f, 110f, 25f);
        cameraObject.GetComponent<camera_script>().follow = true;

        if (ball_pos_x >= 132.5){ball_script.victory = true;}

    }
}
