/*
 * Returns to the menu either by the back button, which loads build index 0, or by holding Escape,
 * which loads main_menu by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class credits : MonoBehaviour {
    public Button back;
	// Use this for initialization
	void Start () {
        back.onClick.AddListener(() =>
        {
            SceneManager.LoadScene(0);
        });
    }
	
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("main_menu");
        }
    }
}
