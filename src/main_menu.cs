/*
 * Runs the title screen: it wires each menu button to a scene load, a platform social UI or
 * quitting, then prepares saved state that other scenes read from PlayerPrefs. Start fills in
 * defaults only for keys that are missing, rewrites the reward table on every visit through
 * initialize_constants, and shows coin, xp and the level computed by stats. It asks the social
 * platform to authenticate once per run, tracked by a static flag, then reports unlocked
 * achievements and the completed-level score. Update keeps the music volume matched to the stored
 * preference each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class main_menu : MonoBehaviour
{
    public Button playB, optionB, leaderboardB, achievmentB, about, shopB, exitB;
    private AudioSource AS;
    public Text coinText, xpText, lvlText;
    public bool isIOS;
    /// <summary>
    /// Static, so it survives scene reloads; each authenticate callback sets it true whatever
    /// success reports, so Start stops asking once the first callback has arrived.
    /// </summary>
    private static bool isconnected;
    public List<int> levels_coin;//hold the coin that should be given when you complete multi mode levels
    public List<int> levels_xp;//hold the xp that should be given when you complete multi mode levels (x5)
    public GameObject res; //the resolution reference



    void Awake()
    {
        Application.targetFrameRate = 60;
        Application.runInBackground = true;
    }
    void Start()
    {
        playB.onClick.AddListener(() => { SceneManager.LoadScene("mode_select"); });
        optionB.onClick.AddListener(() => { SceneManager.LoadScene("settings"); });
        leaderboardB.onClick.AddListener(() => { 
            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    isconnected = true;
                });
            }
            Social.ShowLeaderboardUI(); 
        });
        achievmentB.onClick.AddListener(() => {
            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    isconnected = true;
                });
            }
            Social.ShowAchievementsUI();
        });
        shopB.onClick.AddListener(() => { SceneManager.LoadScene("shop"); });
        about.onClick.AddListener(() => { SceneManager.LoadScene("about"); });
        exitB.onClick.AddListener(() => { Application.Quit(); });

        //initialize the constants
        initialize_constants();

        //initialize the quality and vsync settings
        if (!PlayerPrefs.HasKey("quality")) PlayerPrefs.SetInt("quality", 2);
        // A missing key was just set to 2, so a first run loads quality level 2 and, below, a
        // vsync count of 1.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality"));
        if (!PlayerPrefs.HasKey("vsync")) PlayerPrefs.SetInt("vsync", 1);
        QualitySettings.vSyncCount = PlayerPrefs.GetInt("vsync");

        //initialize the audio settings
        if (!PlayerPrefs.HasKey("musicV")) PlayerPrefs.SetFloat("musicV", 1);
        if (!PlayerPrefs.HasKey("sfxV")) PlayerPrefs.SetFloat("sfxV", 1);

        //initialize the coin and xp pref
        if (!PlayerPrefs.HasKey("coin")) PlayerPrefs.SetInt("coin", 200);
        if (!PlayerPrefs.HasKey("xp")) PlayerPrefs.SetInt("xp", 0);
        coinText = GameObject.Find("coin").GetComponent<Text>();
        coinText.text = PlayerPrefs.GetInt("coin").ToString();
        xpText = GameObject.Find("xp").GetComponent<Text>();
        xpText.text = "xp: " + PlayerPrefs.GetInt("xp");
        lvlText = GameObject.Find("playerLevel").GetComponent<Text>();
        // Level comes from total xp, e.g. 250 xp gives level 2 (see stats.calculate_player_level).
        lvlText.text = "level: " + stats.calculate_player_level();

        //find the music audio source
        AS = GameObject.Find("music").GetComponent<AudioSource>();

        //save the resolution to player pref so other scripts can auto-scaling resize the game in the beggining
        PlayerPrefs.SetInt("res_x", (int)res.transform.position.x);
        // Positions are truncated to int, so a reference at x 1080.7 is stored as 1080.
        PlayerPrefs.SetInt("res_y", (int)res.transform.position.y);

        // Only on first run: seeds the count from the sum of keys d1 to d199 that stats reads.
        if (!PlayerPrefs.HasKey("deaths")) PlayerPrefs.SetInt("deaths", stats.get_death_count());//this should normaly be 0

        //intialize the lifes pref
        if (!PlayerPrefs.HasKey("life")) PlayerPrefs.SetInt("life", 50);
        // Keeps at least one life, so a stored 0 or negative count becomes 1.
        if (PlayerPrefs.GetInt("life") <= 0) PlayerPrefs.SetInt("life", 1);

        //this color is for the default skin
        PlayerPrefs.SetInt("have0", 1);
        // Written on every visit, so index 0 of skins and trails always counts as owned.
        PlayerPrefs.SetInt("haveTrail0", 1);

        if (!isconnected)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                isconnected = true;
            });
        }
        check_achievments_leaderboards(); 
        print("yyy");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();

        //always set the volume of the audo source to the same one as the music volume
        AS.volume = PlayerPrefs.GetFloat("musicV");
    }
    /// <summary>
    /// Creates the level string only when the key is missing, but rewrites the per-level and
    /// per-mode reward values on every call, overwriting whatever was stored.
    /// </summary>
    public void initialize_constants()
    {
        if (!PlayerPrefs.HasKey("s"))
        {
            string code = "";
            // Random.Range with ints excludes 10, so each step appends one digit from 5 to 9 and
            // the string is exactly 100 characters; stats counts a digit below 5 as completed.
            for (int i = 0; i < 100; i++) code += UnityEngine.Random.Range(5, 10) + "";
            PlayerPrefs.SetString("s", code);
        }
        // levels_xp must hold at least as many entries as levels_coin, or indexing it throws;
        // entry i is stored under lc and lx plus i, e.g. lc0 and lx0.
        for (int i = 0; i < levels_coin.Count; i++)
        {
            PlayerPrefs.SetInt("lc" + i, levels_coin[i]);
            PlayerPrefs.SetInt("lx" + i, levels_xp[i]);
        }

        PlayerPrefs.SetFloat("simple_coin", (float)0.2);
        PlayerPrefs.SetFloat("standard_coin", (float)0.4);
        PlayerPrefs.SetFloat("hard_coin", (float)1.3);
        PlayerPrefs.SetFloat("pillars_coin", 1);
        PlayerPrefs.SetFloat("wall_coin", (float)1.1);
        PlayerPrefs.SetFloat("invis_coin", 1);
        PlayerPrefs.SetFloat("dark_coin", 1);
        PlayerPrefs.SetFloat("spin_coin", (float)1.5);
        PlayerPrefs.SetFloat("inverse_coin", (float)0.8);

        PlayerPrefs.SetFloat("simple_xp", (float)0.3);
        PlayerPrefs.SetFloat("standard_xp", (float)0.5);
        PlayerPrefs.SetFloat("hard_xp", 1);
        PlayerPrefs.SetFloat("pillars_xp", (float)0.8);
        PlayerPrefs.SetFloat("wall_xp", (float)0.8);
        PlayerPrefs.SetFloat("invis_xp", (float)0.8);
        PlayerPrefs.SetFloat("dark_xp", (float)0.8);
        PlayerPrefs.SetFloat("spin_xp", (float)1.2);
        PlayerPrefs.SetFloat("inverse_xp", (float)0.8);
    }

    /// <summary>
    /// Each achievement is reported at full progress only when its flag equals 1; an unset flag
    /// reads 0 and is skipped. The callbacks ignore the result.
    /// </summary>
    public void check_achievments_leaderboards()
    {
        if (PlayerPrefs.GetInt("ach_secret") == 1) Social.ReportProgress("A07", 100.0f, success => { });
        if (PlayerPrefs.GetInt("ach_unf2") == 1) Social.ReportProgress("A08", 100.0f, success => { });
        if (PlayerPrefs.GetInt("ach_gold") == 1) Social.ReportProgress("A10", 100.0f, success => { });
        // The submitted score is the completed count derived from the level string.
        Social.ReportScore(stats.get_completed_count(), "L01", success => { });
    }
    
}
