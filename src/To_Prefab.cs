/*
 * Runs in the editor too: on Start, for i from 1 to 199, copies position and scale from each
 * object named "Cube (i)" onto the one named "cube (i)".
 */
using UnityEngine;

[ExecuteInEditMode]
public class To_Prefab : MonoBehaviour {

	void Start () {
        to_prefab();
	}
	
	void Update () {
		
	}
    private void to_prefab()
    {
        for(int i=1;i<200;i++)
        {
            GameObject o1 = GameObject.Find("Cube (" + i + ")");
            if(o1!=null)
            {
                GameObject o2 = GameObject.Find("cube (" + i + ")");
                o2.transform.position = o1.transform.position;
                o2.transform.localScale = o1.transform.localScale;
            }
        }
    }
}
