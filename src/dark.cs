/*
 * Feeds an Endless track for the dark mode each frame. Segments come from four groups chosen by
 * end.x at 50, 150 and 600, and before end.x reaches 50 each one gets a 1-unit straight ahead of
 * it. The scene light's range shrinks as the ball nears 600, and the wall material fades over
 * 10-unit windows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class dark : MonoBehaviour
{
    public Material material0;
	public Material material1;
	public Material material2;
    public Material material3;
    public Material material4;
    private float t = 0f;

    public List<GameObject> segmentGroup1;
    public List<GameObject> segmentGroup2;
    public List<GameObject> segmentGroup3;
    public List<GameObject> segmentGroup4;

    private Camera C;
    private Endless e;

	public Light sceneLight;
	private float dif;

    void Start()
    {
        C = Camera.main;

        e = GetComponent<Endless>();

        e.dist = 5;
		e.Add(segmentGroup1);
		e.dist = 0;
    }

    void Update()
    {
        float x = e.ball.transform.position.x;
        if (x > e.end.x - 50)
        {
            if (e.end.x < 50)
            {
                e.dist = 1;
                e.Add(segmentGroup1);//1
            }
            else if (e.end.x < 150)
            {
                e.dist = 0;
                e.Add(segmentGroup2);//2
            }
			else if (e.end.x < 600)
			{
			    e.dist = 0;
				e.Add(segmentGroup3);//3
			}
			else
			{
			    e.dist = 0;
				e.Add(segmentGroup4);//4
			}
        }

		// The light range is 17 + (600 − x)/45: about 30.3 at the start, 23.7 at 300, and 17 from
		// 600 on.
		dif = 600 - x;
		if(dif < 0)
			dif = 0;
		sceneLight.range = 17 + dif/45;

        //wall color
        if (x < 205)
        {
            t = (x - 195) / 10;
            material0.Lerp(material1, material2, t);
        }
        else if (x < 405)
        {
            t = (x - 395) / 10;
            material0.Lerp(material2, material3, t);
        }	
		else if (x < 605)
        {
            t = (x - 595) / 10;
            material0.Lerp(material3, material4, t);
        }
        else
            material0.Lerp(material3, material4, 1);
    }   
}
