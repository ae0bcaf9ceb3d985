/*
 * Finds the object named "ball" in Start. Each unpaused physics step then hands twelve platforms
 * and joints to magic_moves.move2, each with a direction string and three numbers, and raises the
 * shared victory flag once the ball reaches x 88.1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MovingPlatformStage : MonoBehaviour
{
    GameObject ball;
    ball_script bs;
    public GameObject PlatformTwo, PlatformThree, PlatformFour, PlatformFive, PlatformSix, PlatformSeven;
    public GameObject JointOne, JointTwo, JointThree, JointSeven, JointEight, JointTen;
    public GameObject canv;
    
    
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null when no active object is named "ball", and the next line
        // would then throw.
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        // These use move2 rather than move, and they run in the written order every step.
        magic_moves.move2(ball, PlatformTwo, "top", 1, 1.5f, 30.0f);
        magic_moves.move2(ball, PlatformThree, "top", 1.5f, 2f, 30.0f);
        magic_moves.move2(ball, PlatformFour, "top", 7f, 3.5f, 30);
        magic_moves.move2(ball, PlatformFive, "right", 42.2f, 7, 50);
        magic_moves.move2(ball, PlatformSix, "top", 0.35f, 4, 30);
        magic_moves.move2(ball, JointOne, "top", 3, 6, 30);
        magic_moves.move2(ball, JointTwo, "top", 4.15f, 6, 30);
        magic_moves.move2(ball, JointThree, "top", 5.3f, 6, 30);
        magic_moves.move2(ball, JointSeven, "top", 2, 6, 30);
        magic_moves.move2(ball, JointEight, "top", 3.5f, 6, 30);
        magic_moves.move2(ball, PlatformSeven, "right", 64.8f, 5, 50);
        magic_moves.move2(ball, JointTen, "top", 4f, 6, 50);

        if (ball.transform.position.x >= 88.1f)
        {
            ball_script.victory = true;
        }
    }
}
