/*
 * Shows the mode choice screen: each button loads the levels, endless or multi scene, back loads
 * build index 0, and Escape loads main_menu. The coin balance is read once at Start and not
 * refreshed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mode_select : MonoBehaviour
{
    public Button levelsB, endlessB,multiB,back;
    public static string save;
    public Text coinText;
    void Start()
    {
        levelsB.onClick.AddListener(() => { SceneManager.LoadScene("level_select"); });
        endlessB.onClick.AddListener(() => { SceneManager.LoadScene("endless_select"); });
        multiB.onClick.AddListener(() => { SceneManager.LoadScene("multi"); });
        back.onClick.AddListener(() => { SceneManager.LoadScene(0); });

        coinText.text = PlayerPrefs.GetInt("coin").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) SceneManager.LoadScene("main_menu");
    }
}
