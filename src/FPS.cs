/*
 * Shows the frame time in milliseconds and the frame rate in the top-left corner, taken from a
 * smoothed frame duration.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	float deltaTime = 0.0f;

	void Update () {
		// This is an exponential moving average: each frame moves the estimate 10% of the way
		// toward the latest frame time.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
  
	void OnGUI(){
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
