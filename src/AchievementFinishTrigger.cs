/*
 * Each unpaused physics step passes the hint text with the x bounds 3 and 13 to
 * magic_moves.popText, and once the ball reaches x 93 it stores "ach_unf2" as 1 in PlayerPrefs and
 * raises the shared victory flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AchievementFinishTrigger : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    ball_script bs;
    public Text HintText;
    bool fl;
    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }

    void FixedUpdate()
    {
        if (bs.paused) return;
        magic_moves.popText(ball, HintText, 3, 13);
        if (ball.transform.position.x >= 93f)
        {
            PlayerPrefs.SetInt("ach_unf2", 1);
            ball_script.victory = true;
        }
    }
}
