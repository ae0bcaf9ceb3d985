/*
 * Holds this object at its initial offset from the ball, reapplied in LateUpdate after the ball
 * moves.
 */
using UnityEngine;

public class point_light : MonoBehaviour {

    public GameObject ball;
    Vector3 offset;
    // Use this for initialization
    void Start()
    {
        offset = transform.position - ball.transform.position;
    }

    void LateUpdate()
    {
        transform.position = ball.transform.position + offset;
    }
}
