/*
 * Drives the menus of an endless run. Start finds each button, label and panel by scene object
 * name, takes the Endless component on this object and the ball_script on "ball", reads the save
 * string, and attaches click handlers. The handlers reload or switch scenes, or they set the
 * Endless component's mode and hide the mode panel. Along the way they read and write PlayerPrefs:
 * coins, death and run counters, and the best score. Update is empty, so the labels set once in
 * Start never refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endlessUI : MonoBehaviour
{   
    [HideInInspector]
    public Text total_distance;
    [HideInInspector]
    public Text best;
    [HideInInspector]
    public Text GameOverText;
    [HideInInspector]
    public Text rewardText;
    [HideInInspector]
    public Text normalText;
    [HideInInspector]
    public Text heavyText;
    [HideInInspector]
    public Button pauseB;
    [HideInInspector]
    public Button resumeB;
    [HideInInspector]
    public Button retryB;
    [HideInInspector]
    public Button exitB;
    [HideInInspector]
    public Button retryB2;
    [HideInInspector]
    public Button exitB2;
    [HideInInspector]
    public Button continueB;
    [HideInInspector]
    public Button practiceB;
    [HideInInspector]
    public Button normalB;
    [HideInInspector]
    public Button heavyB;

    [HideInInspector]
    public GameObject pausePanel;
    [HideInInspector]
    public GameObject gameoverPanel;
    [HideInInspector]
    public GameObject ModePanel;
    
    private int sceneIndex;
    private Endless e;
    private ball_script bs;
    /// <summary>
    /// Copy of the save string, read once in Start. The retry handler indexes it by the scene's
    /// build index, so it must be longer than that index.
    /// </summary>
    private string s;
    
    // Start is called before the first frame update
    void Start()
    {
        // Each lookup goes by exact GameObject name and runs before any panel is hidden.
        // GameObject.Find returns only active objects, so a lookup under a hidden panel would
        // return null.
        pauseB = GameObject.Find("pause").GetComponent<Button>();
        resumeB = GameObject.Find("resume").GetComponent<Button>();
        retryB = GameObject.Find("retry").GetComponent<Button>();
        exitB = GameObject.Find("exit to menu").GetComponent<Button>();
        retryB2 = GameObject.Find("retryB").GetComponent<Button>();
        exitB2 = GameObject.Find("exit").GetComponent<Button>();
        continueB = GameObject.Find("continue").GetComponent<Button>();
        practiceB = GameObject.Find("PracticeButton").GetComponent<Button>();
        normalB = GameObject.Find("normalButton").GetComponent<Button>();
        heavyB = GameObject.Find("heavyButton").GetComponent<Button>();

        GameOverText = GameObject.Find("GameOverText").GetComponent<Text>();
        rewardText = GameObject.Find("RewardText").GetComponent<Text>();
        normalText = GameObject.Find("NormalBdesc").GetComponent<Text>();
        heavyText = GameObject.Find("heavyBdesc").GetComponent<Text>();
        pausePanel = GameObject.Find("Panel_pause");
        gameoverPanel = GameObject.Find("Panel_gameover");
        ModePanel = GameObject.Find("Panel_mode");
        best = GameObject.Find("best").GetComponent<Text>();
        total_distance = GameObject.Find("score").GetComponent<Text>();

        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        e = GetComponent<Endless>();
        bs = GameObject.Find("ball").GetComponent<ball_script>();
        s = PlayerPrefs.GetString("s");
        
        pausePanel.SetActive(false);
        
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        
        pauseB.onClick.AddListener(() => {
            bs.pause();
        });

        resumeB.onClick.AddListener(() => {
            bs.resume();
        });

        // Before reloading, this adds one to the death counter stored under "d" plus the build
        // index. It does so only when the save string's character at that index compares above '4'
        // by character code.
        retryB.onClick.AddListener(() => {
            if(s[sceneIndex]>'4'){
                PlayerPrefs.SetInt("d"+sceneIndex,PlayerPrefs.GetInt("d"+sceneIndex)+1);
            }
            SceneManager.LoadScene(sceneIndex);
        });
        exitB.onClick.AddListener(() => {
            SceneManager.LoadScene("level_select");
        });

        // The second retry reloads the same scene without touching any counter.
        retryB2.onClick.AddListener(() => {
            SceneManager.LoadScene(sceneIndex);
        });
        exitB2.onClick.AddListener(() => {
            SceneManager.LoadScene("endless_select");
        });
        continueB.onClick.AddListener(() => {
            e.respawn();
        });
        practiceB.onClick.AddListener(() => {
            e.mode = "practice";
            ModePanel.SetActive(false);
        });

        normalB.onClick.AddListener(() => {
            // Normal mode needs a balance of at least the Endless price. It deducts the price,
            // hides the mode panel and adds one to the run counter named by e.runName. With too
            // few coins the "get coin" scene loads and no mode is set.
            if(PlayerPrefs.GetInt("coin")>= e.price){
                e.mode = "normal";
                PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") - e.price);
                ModePanel.SetActive(false);
                PlayerPrefs.SetInt(e.runName,PlayerPrefs.GetInt(e.runName)+1);
            }else{
                SceneManager.LoadScene("get coin");
            }
        });

        heavyB.onClick.AddListener(() => {
            // Heavy mode costs 2.5 times the price, truncated to an int: a price of 10 costs 25,
            // and a price of 3 costs 7.
            if(PlayerPrefs.GetInt("coin")>= (int)(e.price*2.5f)){
                e.mode = "heavy";
                PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") - (int)(e.price*2.5f));
                ModePanel.SetActive(false);
                PlayerPrefs.SetInt(e.runName,PlayerPrefs.GetInt(e.runName)+1);
            }else{
                SceneManager.LoadScene("get coin");
            }
        });

        // The labels compute the prices the same way the handlers charge them.
        normalText.text = "play for " + e.price + "     ";
        heavyText.text = "play for " + (int)(e.price*2.5f) + "    ";

        // GetInt yields 0 when no best score is saved yet.
        best.text = "best: " + PlayerPrefs.GetInt(e.bestName).ToString();
    }

    // Update is called once per frame
    void Update()
    {   
    }
}
