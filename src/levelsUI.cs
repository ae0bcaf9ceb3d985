/*
 * Shared in-game UI for level and endless scenes, chosen by uiMode. Start first finds the widgets
 * every mode uses and wires pause, resume and both retries. A switch then finds the mode-specific
 * widgets and wires exit, continue and the rest. Level mode reads per-level PlayerPrefs for the
 * title, deaths, reward and map unlock. Endless mode shows prices and the best score, and sends
 * mode choices through normalMode and heavyMode. The pause panel is hidden last, after all
 * lookups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelsUI : MonoBehaviour
{   
    /// <summary>
    /// Set in the Inspector before Start runs; it decides which widgets are looked up and which
    /// listeners are added.
    /// </summary>
    public UIMode uiMode;
    [HideInInspector]
    public Button pauseB;
    [HideInInspector]
    public Button resumeB;
    [HideInInspector]
    public Button retryB;
    [HideInInspector]
    public Button exitB;
    [HideInInspector]
    public Button nextB;
    [HideInInspector]
    public Button exitB2;
    [HideInInspector]
    public Button retryB2;
    [HideInInspector]
    public Button shareB;
    [HideInInspector]
    public Button mapB;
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
    public GameObject victoryPanel;
    [HideInInspector]
    public GameObject AdPanel;
    [HideInInspector]
    public GameObject gameoverPanel;
    [HideInInspector]
    public GameObject ModePanel;
    [HideInInspector]
    public Text level_number;
    [HideInInspector]
    public Text death_count;
    [HideInInspector]
    public Text AdText;
    [HideInInspector]
    public Text rewardText;
    [HideInInspector]
    public Text total_distance;
    [HideInInspector]
    public Text best;
    [HideInInspector]
    public Text endlessRewardText;
    [HideInInspector]
    public Text GameOverText;
    [HideInInspector]
    public Text normalText;
    [HideInInspector]
    public Text heavyText;
    [HideInInspector]
    public Text notCoinText;
    
    
    private int sceneIndex;
    private ball_script bs;
    /// <summary>
    /// GetComponent yields null if no Endless is present, which the level branch tolerates because
    /// it never reads e.
    /// </summary>
    private Endless e;
    private AudioSource AS;
    private string s;
    private GameObject ball;

    public enum UIMode { level, endless, multi }
    
    // Start is called before the first frame update
    void Start()
    {
        pauseB = GameObject.Find("pause").GetComponent<Button>();
        resumeB = GameObject.Find("resume").GetComponent<Button>();
        retryB = GameObject.Find("retry").GetComponent<Button>();
        exitB = GameObject.Find("exit to menu").GetComponent<Button>();
        retryB2 = GameObject.Find("retry2").GetComponent<Button>();
        exitB2 = GameObject.Find("exit").GetComponent<Button>();
        continueB = GameObject.Find("continue").GetComponent<Button>();
        rewardText = GameObject.Find("rewardText").GetComponent<Text>();
        pausePanel = GameObject.Find("Panel_pause");
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        e = GetComponent<Endless>();
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
        AS = GameObject.Find("music").GetComponent<AudioSource>();
        s = PlayerPrefs.GetString("s");
        
        
        pauseB.onClick.AddListener(() => {
            bs.pause();
        });

        resumeB.onClick.AddListener(() => {
            bs.resume();
        });

        // Counts a death under "d" plus the build index only when the save string's character at
        // that index is above '4', then reloads. retry2 reloads without counting.
        retryB.onClick.AddListener(() => {
            if(s[sceneIndex]>'4'){
                PlayerPrefs.SetInt("d"+sceneIndex,PlayerPrefs.GetInt("d"+sceneIndex)+1);
            }
            SceneManager.LoadScene(sceneIndex);
        });

        retryB2.onClick.AddListener(() => {
            SceneManager.LoadScene(sceneIndex);
        });

        switch(uiMode){
            case UIMode.level :{
                nextB = GameObject.Find("next").GetComponent<Button>();
                mapB = GameObject.Find("map").GetComponent<Button>();
                level_number = GameObject.Find("level_text").GetComponent<Text>();
                death_count = GameObject.Find("death_text").GetComponent<Text>();
                AdText = GameObject.Find("AdText").GetComponent<Text>();
                victoryPanel = GameObject.Find("Panel_victory");
                AdPanel = GameObject.Find("Panel_ad");
                
                // Level scenes tint the pause panel black at about 52% opacity.
                pausePanel.GetComponent<Image>().color = new Color(0,0,0,0.52156866f);

                // The level number shown is the build index itself.
                level_number.text = "level " + sceneIndex;
                death_count.text = "deaths: " + PlayerPrefs.GetInt("d"+sceneIndex);

                rewardText.text = "+ 0";
                // Shows the stored "lc" reward only while the level's "complete" flag is 0;
                // otherwise the text stays "+ 0".
                if(PlayerPrefs.GetInt("complete"+sceneIndex)==0){
                    rewardText.text = "+ " + PlayerPrefs.GetInt("lc"+sceneIndex);
                }
                victoryPanel.SetActive(false);
                AdPanel.SetActive(false);

                exitB.onClick.AddListener(() => {
                    SceneManager.LoadScene("level_select");
                });

                mapB.onClick.AddListener(() => {
                    // The map loads directly once "map" plus the build index is 1; any other value
                    // opens the ad panel instead.
                    if(PlayerPrefs.GetInt("map" + SceneManager.GetActiveScene().buildIndex) == 1)
                        bs.LoadMap();
                    else
                        AdPanel.SetActive(true);
                });

                nextB.onClick.AddListener(() => {
                    // Relies on the next level being the following build index.
                    SceneManager.LoadScene(sceneIndex+1);
                });
                exitB2.onClick.AddListener(() => {
                    // Music volume goes back to 1 before leaving the level.
                    AS.volume = 1;
                    SceneManager.LoadScene("level_select");
                });
                continueB.onClick.AddListener(() => {
                    bs.LoadMap();
                });
                break;
            }

            case UIMode.endless :{
                practiceB = GameObject.Find("PracticeButton").GetComponent<Button>();
                normalB = GameObject.Find("normalButton").GetComponent<Button>();
                heavyB = GameObject.Find("heavyButton").GetComponent<Button>();

                GameOverText = GameObject.Find("GameOverText").GetComponent<Text>();
                normalText = GameObject.Find("NormalBdesc").GetComponent<Text>();
                heavyText = GameObject.Find("heavyBdesc").GetComponent<Text>();
                notCoinText = GameObject.Find("not_coin").GetComponent<Text>();
                best = GameObject.Find("best").GetComponent<Text>();
                total_distance = GameObject.Find("score").GetComponent<Text>();
                gameoverPanel = GameObject.Find("Panel_gameover");
                ModePanel = GameObject.Find("Panel_mode");
                // The not-enough-coins notice starts hidden, and only heavyMode shows it.
                notCoinText.gameObject.SetActive(false);

                normalText.text = "play for " + e.price + "     ";
                heavyText.text = "play for " + (int)(e.price*2.5f) + "    ";

                best.text = "best: " + PlayerPrefs.GetInt(e.bestName).ToString();
                gameoverPanel.SetActive(false);

                exitB.onClick.AddListener(() => {
                    SceneManager.LoadScene("endless_select");
                });
                exitB2.onClick.AddListener(() => {
                    AS.volume = 1;
                    SceneManager.LoadScene("endless_select");
                });
                practiceB.onClick.AddListener(() => {
                    e.mode = "practice";
                    ModePanel.SetActive(false);
                });
                normalB.onClick.AddListener(() => {
                    normalMode();
                });
                heavyB.onClick.AddListener(() => {
                    heavyMode();
                });
                continueB.onClick.AddListener(() => {
                    e.respawn();
                });                
                break;
            }

            case UIMode.multi :{
                // Multi mode adds nothing beyond the shared pause, resume and retry wiring.
                break;                
            }
        }
        // Runs after every branch's lookups, since GameObject.Find skips inactive objects.
        pausePanel.SetActive(false);

    }
    
    // Update is called once per frame
    void Update()
    {   
    }

    /// <summary>
    /// Spends 5 coins to set the saved "life" value to 50 and re-enable jumping on the ball. With
    /// fewer than 5 coins the "shop" scene loads and nothing else changes.
    /// </summary>
    private void DPcoin(){
        if(PlayerPrefs.GetInt("coin") >= 5){
            PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") - 5);
            PlayerPrefs.SetInt("life",50);
            bs.jumpDisable = false;
        }else{
            SceneManager.LoadScene("shop");
        }
    }

    private void DPAd(){
    }

    /// <summary>
    /// Always starts the run. A balance below the price drops to 0 instead of blocking: 3 coins
    /// against a price of 10 leaves 0, while 15 coins leaves 5. The mode is then set, the panel
    /// hidden and the run counter under e.runName raised by one.
    /// </summary>
    private void normalMode(){
        if(PlayerPrefs.GetInt("coin")<e.price){
            PlayerPrefs.SetInt("coin",0);
        }
        else{
            PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") - e.price);
        }
        e.mode = "normal";
        ModePanel.SetActive(false);
        PlayerPrefs.SetInt(e.runName,PlayerPrefs.GetInt(e.runName)+1);
    }

    /// <summary>
    /// Unlike normalMode, heavy mode requires the full truncated cost of 2.5 times the price. When
    /// the balance is short, it only shows notCoinText and leaves the mode panel open.
    /// </summary>
    private void heavyMode(){
        if(PlayerPrefs.GetInt("coin")>= (int)(e.price*2.5f)){
            e.mode = "heavy";
            PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") - (int)(e.price*2.5f));
            ModePanel.SetActive(false);
            PlayerPrefs.SetInt(e.runName,PlayerPrefs.GetInt(e.runName)+1);
        }else{
            notCoinText.gameObject.SetActive(true);
        }
    }
        
}
