/*
 * Plays a timed intro into the menu: a counter c rises 0.01 per physics step and drives, in turn,
 * a camera background blend, a fade-in of image, then a fade-in of the menu buttons and coin
 * display, after which scene 0 loads. Music starts muted and begins near c = 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ending : MonoBehaviour {
    public Color BackgroundFrom, BackgroundTo, SpareColorThree, SpareColorFour, SpareColorFive, SpareColorSix, SpareColorSeven, SpareColorEight, SpareColorNine;
    public GameObject play,option,Exit,image,about,shop,coinText,coinImage;
    float c;
    Camera cam;
    AudioSource AS;
	// Use this for initialization
	void Start () {
        cam = Camera.main;
        c = 0f;
        AS = GameObject.Find("music").GetComponent<AudioSource>();
        AS.volume = 0;
            coinText.GetComponent<Text>().text = PlayerPrefs.GetInt("coin") + "";
    }
    void FixedUpdate()
    {
        // At 0.01 per step the sequence reaches c = 17 and loads the menu after about 1700 physics
        // steps.
        c += 0.01f;
        // Color.Lerp clamps t, so the background holds BackgroundFrom until c = 3 and reaches
        // BackgroundTo at c = 8; c = 5.5 gives the midpoint.
        if (c < 8f)
            cam.backgroundColor = Color.Lerp(BackgroundFrom, BackgroundTo, (c - 3f) / 5f);
        
        else if(c < 14f)
        {
            image.GetComponent<Image>().color = new Color(1, 1, 1, (c - 8f) / 6f);
        }
        else if(c < 17f)
        {
            play.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            option.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            Exit.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            shop.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            about.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            coinImage.GetComponent<Image>().color = new Color(1, 1, 1, (c - 14f) / 3f);
            coinText.GetComponent<Text>().color = new Color(234f/255f, 189f/255f, 14f/255f, (c - 14f) / 3f);



        }
        else
        {
            SceneManager.LoadScene(0);
        }
        // The window spans about 20 steps, giving several chances to start the music at the saved
        // musicV volume.
        if(c<4.1f && c >3.9f && !AS.isPlaying)
        {
            AS.volume = PlayerPrefs.GetFloat("musicV");
            AS.Play();
        }
    }
}
