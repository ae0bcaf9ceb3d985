/*
 * Feeds an Endless track for the wall mode and recolours it by distance. Start lays a 10-unit
 * straight and a first segment. Each physics step, once the ball is within 50 units of the end,
 * one segment is appended from the group chosen by end.x at 100, 200, 300, 450 and 600. The
 * background colour and the shared wall material fade over 10-unit windows just before these
 * marks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class crack : MonoBehaviour
{
	public Material material0;
	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;
	public Material material6;
	private float t = 0f;
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;

	public List<GameObject> segmentGroup1;
	public List<GameObject> segmentGroup2;
	public List<GameObject> segmentGroup3;
	public List<GameObject> segmentGroup4;
	public List<GameObject> segmentGroup5;
	public List<GameObject> segmentGroup6;

	private Camera C;
	private Endless e;

	void Start()
	{
		C = Camera.main;
		
		e = GetComponent<Endless>();
		
		e.dist = 10;
		e.Add(segmentGroup1);
		e.dist = 0;
	}

	void FixedUpdate()
	{
		float x = e.ball.transform.position.x;
		if (x > e.end.x - 50)
		{
			if (e.end.x < 100)
			{
				e.dist = 0;
				e.Add(segmentGroup1);//1
			}
			else if (e.end.x < 200)
			{
				e.dist = 0;
				e.Add(segmentGroup2);//2
			}
			else if (e.end.x < 300)
			{
				e.dist = 0;
				e.Add(segmentGroup3);//3
			}
			else if (e.end.x < 450)
			{
				e.dist = 0;
				e.Add(segmentGroup4);//4
			}
			else if (e.end.x < 600)
			{
				e.dist = 0;
				e.Add(segmentGroup5);//5
			}
			else
			{
				e.dist = 0;
				e.Add(segmentGroup6);//6
			}
		}

		//bg color
		if (x < 305)
		{
			// Color.Lerp clamps t, so color1 holds until 295 and color2 is reached at 305; x = 300
			// gives the midpoint. Past 305 the branch below stays at color2 until 445.
			t = (x - 295) / 10;
			C.backgroundColor = Color.Lerp(color1, color2, t);
		}
		else if (x < 455)
		{
			t = (x - 445) / 10;
			C.backgroundColor = Color.Lerp(color2, color3, t);
		}
		else if (x < 605)
		{
			t = (x - 595) / 10;
			C.backgroundColor = Color.Lerp(color3, color4, t);
		}
		else
		{
			// Past 605 the colour stays at color4.
			C.backgroundColor = Color.Lerp(color3, color4, 1);
		}

		//wall color
		if (x < 105)
		{
			t = (x - 95) / 10;
			material0.Lerp(material1, material2, t);
		}
		else if (x < 205)
		{
			t = (x - 195) / 10;
			material0.Lerp(material2, material3, t);
		}
		else if (x < 305)
		{
			t = (x - 295) / 10;
			material0.Lerp(material3, material4, t);
		}
		else if (x < 455)
		{
			t = (x - 445) / 10;
			material0.Lerp(material4, material5, t);
		}
		else if (x < 605)
		{
			t = (x - 595) / 10;
			material0.Lerp(material5, material6, t);
		}
		else
			material0.Lerp(material5, material6, 1);
	}
}
