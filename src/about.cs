/*
 * Drives an about screen: back and Escape return to the menu, ten clicks on mad grant a one-time
 * 3000-coin bonus, and LateUpdate drag-scrolls ScrollContent with inertia, bounded below by the
 * saved res_y.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class about : MonoBehaviour {
    public Button back, donate1,donate2,mad;
    public GameObject ScrollContent;
    public GameObject last;
    Vector3 pre, dif;
    bool isTouching = false;
    private int y;
    private int count;
	// Use this for initialization
	void Start () {
        back.onClick.AddListener(() =>
        {
            SceneManager.LoadScene(0);
        });
        mad.onClick.AddListener(() =>
        {
            count++;
            // Fires only on exactly the tenth click of this scene visit; the saved secret_gold
            // flag stops the bonus from repeating on later visits.
            if(count==10 && PlayerPrefs.GetInt("secret_gold")==0)
            {
                PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 3000);
                PlayerPrefs.SetInt("secret_gold", 1);
            }
        });
        pre = new Vector3(0f, 0f, 0f);
        dif = new Vector3(0f, 0f, 0f);
        isTouching = false;
        y = PlayerPrefs.GetInt("res_y");
    }
	
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("main_menu");
        }
    }
	void LateUpdate()
    {
        if (!isTouching && Input.GetMouseButton(0))
        {
            isTouching = true;
            // Setting pre on the first pressed frame makes that frame's dif zero, so a new touch
            // doesn't jump the content.
            pre = Input.mousePosition;
        }
        else if (!Input.GetMouseButton(0))
        {
            isTouching = false;
        }
        if (isTouching)
        {
            dif = pre - Input.mousePosition;
            pre = Input.mousePosition;
        }
        else
        {
            // After release the last drag step decays by 10% per frame, e.g. 20, 18, 16.2, giving
            // a glide.
            dif = dif * 0.9f;
        }

        // Dragging the mouse up 20 pixels gives dif.y of -20 and raises the content 20; content is
        // then shifted back by last's y whenever last rises above 0.
        ScrollContent.transform.position = new Vector3(ScrollContent.transform.position.x, ScrollContent.transform.position.y - dif.y * 1f, 0f);
        if(ScrollContent.transform.position.y<y)
        {
            ScrollContent.transform.position = new Vector3(ScrollContent.transform.position.x, y, 0f);
        }
        if (last.transform.position.y>0)
        {
            ScrollContent.transform.Translate(0f, -last.transform.position.y,0f);
        }
    }
}
