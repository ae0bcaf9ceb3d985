/*
 * Shows the shop hub: buttons load the skins, trails and get coin scenes, back and Escape return
 * to the menu, and the coin balance is read from PlayerPrefs once at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class shop : MonoBehaviour
{

    public Button back, skinsB, trailsB,coinB;
    public Text coinText;
    void Start()
    {
        back.onClick.AddListener(()=> { SceneManager.LoadScene(0); });
        skinsB.onClick.AddListener(()=> { SceneManager.LoadScene("skins"); });
        trailsB.onClick.AddListener(()=> { SceneManager.LoadScene("trails"); });
        coinB.onClick.AddListener(() => { SceneManager.LoadScene("get coin"); });
        coinText.text = PlayerPrefs.GetInt("coin").ToString();


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) SceneManager.LoadScene("main_menu");
    }
}
