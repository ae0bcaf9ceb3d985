/*
 * Each physics step lowers the z Euler angle by speed degrees, spinning the object about z.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
    public float speed;
    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {

        transform.eulerAngles   = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, (transform.eulerAngles.z-speed));
    }
}
