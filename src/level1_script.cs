using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// First level. It shows a hint message and declares victory at x 52.5.
/// </summary>
public class level1_script : MonoBehaviour
{
    public GameObject ball;
    private ball_script bs;
    public Text MessageText;

    // Start is called before the first frame update
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        if(bs.paused){return;}
        // The hint covers a fixed range, from 4 to 15.
        magic_moves.popText(ball, MessageText, 4f, 15f);
        // Victory is static and stays true once set.
        if (ball.transform.position.x >= 52.5)
        {
            ball_script.victory = true;
        }
    }
}
