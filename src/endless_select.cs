/*
 * Menu for choosing an endless level. Each button loads a scene by name, and both the back button
 * and the Escape key return to "mode_select". Start also shows the coin balance from PlayerPrefs
 * once. While the "secret" flag is 0, Start reads the save string and locks single buttons,
 * showing each one's matching label, according to fixed positions in that string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class endless_select : MonoBehaviour
{   
    public Button standardB;
    public Button pillarsB;
    public Button harderB;
    public Button simpleB;
    public Button darkB;
    public Button invisB;
    public Button crackB;
    public Button spinB;
    public Button inverseB;
    public Button back;

    public Text standardT;
    public Text hardT;
    public Text simpleT;
    public Text pillarT;
    public Text darkT;
    public Text invisibleT;
    public Text wallT;
    public Text spinT;
    public Text inverseT;

    public Text coinText;

    public static string save;
    // Start is called before the first frame update
    void Start()
    {
        standardB.onClick.AddListener(() => {
            SceneManager.LoadScene("standard");
        });
        pillarsB.onClick.AddListener(() => {
            SceneManager.LoadScene("pillars");
        });
        harderB.onClick.AddListener(() => {
            SceneManager.LoadScene("standard harder");
        });
        simpleB.onClick.AddListener(() => {
            SceneManager.LoadScene("simple");
        });
        darkB.onClick.AddListener(() => {
            SceneManager.LoadScene("dark");
        });
        invisB.onClick.AddListener(() => {
            SceneManager.LoadScene("invis");
        });
        crackB.onClick.AddListener(() => {
            SceneManager.LoadScene("crack");
        });
        spinB.onClick.AddListener(() => {
            SceneManager.LoadScene("spin");
        });
        inverseB.onClick.AddListener(() => {
            SceneManager.LoadScene("inverse");
        });
        back.onClick.AddListener(() => {
            SceneManager.LoadScene("mode_select");
        });

        coinText.text = PlayerPrefs.GetInt("coin").ToString();


        // GetInt returns 0 for a missing key, so the locking also applies before "secret" has ever
        // been saved.
        if(PlayerPrefs.GetInt("secret") == 0){
            // Each mode is tied to one fixed index of the save string. A character at or above '5'
            // there disables the button and shows its text. The string must reach index 54, the
            // highest index read.
            string s = PlayerPrefs.GetString("s");
            if(s[12]>='5'){
                simpleB.interactable = false;
                simpleT.gameObject.SetActive(true);
            }
            if(s[19]>='5'){
                standardB.interactable = false;
                standardT.gameObject.SetActive(true);
            }
            if(s[39]>='5'){
                harderB.interactable = false;
                hardT.gameObject.SetActive(true);
            }
            if(s[14]>='5'){
                pillarsB.interactable = false;
                pillarT.gameObject.SetActive(true);
            }
            if(s[49]>='5'){
                darkB.interactable = false;
                darkT.gameObject.SetActive(true);
            }
            if(s[34]>='5'){
                invisB.interactable = false;
                invisibleT.gameObject.SetActive(true);
            }
            if(s[48]>='5'){
                crackB.interactable = false;
                wallT.gameObject.SetActive(true);
            }
            if(s[53]>='5'){
                spinB.interactable = false;
                spinT.gameObject.SetActive(true);
            }
            if(s[54]>='5'){
                inverseB.interactable = false;
                inverseT.gameObject.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey reports the key on every frame it is held, not only on the frame it is pressed.
        if(Input.GetKey(KeyCode.Escape)){
            SceneManager.LoadScene("mode_select");
        }
    }
}
