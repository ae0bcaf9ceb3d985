/*
 * While this camera renders, pressing D saves a 1280x720 PNG read from the active render target,
 * named by a saved PlayerPrefs counter so files run 1.png, 2.png and onward across sessions.
 */
using UnityEngine;

public class screenshot : MonoBehaviour
{
	void OnPostRender()
	{
		if (Input.GetKeyDown(KeyCode.D))
		{
			takeScreen ();
		}
	}

	public void takeScreen()
	{
		print ("enter");
		PlayerPrefs.SetInt("scr",PlayerPrefs.GetInt("scr")+1);
		string file="";
		file += PlayerPrefs.GetInt("scr");
		file+=".png";
		var screenshotTexture = new Texture2D(1280, 720);
		screenshotTexture.ReadPixels(new Rect(0, 0, 1280, 720), 0, 0);
		screenshotTexture.Apply();

		var bytes = screenshotTexture.EncodeToPNG();
		System.IO.File.WriteAllBytes("D:/project1/scr/" + file, bytes);	

		Destroy(screenshotTexture);
		print("done");
	}
}
