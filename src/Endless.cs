/*
 * Builds and scores an endless run. A mode script on the same object sets dist and calls Add or
 * PillarAdd. These place random segment prefabs one after another at end, optionally preceded by a
 * straight cube, and destroy the oldest pieces. Each frame Update reads the ball script's gameOver
 * flag. While the run goes on it shows the score and keeps the ball's height window around the
 * ground. On game over it pays coins and XP once, records the best distance to PlayerPrefs and the
 * leaderboard, and lets Space or Return reload the scene. respawn revives the run on a new
 * platform below the ball.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Endless : MonoBehaviour
{
    [HideInInspector]public GameObject ball;
    [HideInInspector]public GameObject cam;
    public GameObject cube;
    [HideInInspector]public Vector3 start;
    [HideInInspector]public Vector3 end;
    [HideInInspector]public float dist;
    /// <summary>
    /// Pieces placed so far, oldest first; Add and PillarAdd trim the list from the front.
    /// </summary>
    private List<GameObject> L = new List<GameObject>();
    [HideInInspector]public ball_script ballScript;
    [HideInInspector]public int price;
    [HideInInspector]public int currentSceneIndex;
    private Camera C;
    private float delay;
    private bool rewardPaid;
    private levelsUI ui;

    [HideInInspector]public float x;
    [HideInInspector]public string mode;
    [HideInInspector]public string modeName;
    [HideInInspector]public string bestName;
    [HideInInspector]public string runName;
    [HideInInspector]public string coinName;
    [HideInInspector]public string xpName;
    [HideInInspector]public string displayName;
    [HideInInspector]public string leaderboardName;
    private int cnt;

    private void Start()
    {
        ball = GameObject.Find("ball");
        cam = GameObject.Find("Camera Endless");
        start = new Vector3(0, 0, 0);
        ballScript = ball.GetComponent<ball_script>();
        C = cam.GetComponent<Camera>();
        ui = GetComponent<levelsUI>();
        currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        fillNames();
        int runs = PlayerPrefs.GetInt(runName);
        // The number of runs so far picks the price: 0 to 10 runs give 2, each further block of
        // ten adds 1, and more than 50 runs give 7. A missing key reads as 0.
        if(runs <= 10)
            price = 2;
        else if(runs <= 20)
            price = 3;
        else if(runs <= 30)
            price = 4;
        else if(runs <= 40)
            price = 5;
        else if(runs <= 50)
            price = 6;
        else
            price = 7;
        mode = "x";
        cam.GetComponent<camera_script>().follow = true;
    }

    void Update()
    {
        x = ball.transform.position.x;
        // Jumping is disabled while mode is "x", which is the value Start sets.
        if(mode == "x")
            ballScript.jumpDisable = true;
        else
            ballScript.jumpDisable = false;
        if (ballScript.gameOver)
        {
            ui.gameoverPanel.SetActive(true);
            // delay grows per frame, not per second, so the restart keys are ignored for roughly
            // the first twenty game-over frames; giveReward resets it.
            delay += 0.05f;
            if (delay > 1)
            {
                if ( Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return))
                {
                    SceneManager.LoadScene(currentSceneIndex);
                }
            }

            // rewardPaid limits the payout to once per game over; giveReward clears it for a second
            // payout.
            if (!rewardPaid)
            {
                rewardPaid = true;
                // Coins grow with the square of the distance in hundreds, scaled by the mode's
                // stored multiplier: x = 250 with a multiplier of 4 gives 2.5 × 2.5 × 4 = 25.
                int coins = (int)((x / 100)*(x/100) * PlayerPrefs.GetFloat(coinName));
                if(mode == "heavy")
                    coins *= 2;
                ui.rewardText.text = "+ " + coins;
                if(coins >= 100){
                    PlayerPrefs.SetInt("ach_gold", 1);
                    Social.ReportProgress("A10", 100.0f, (bool success) => {});
                }
                // On the first death the full amount is stored. After a respawn only the part
                // above that stored amount is paid: dying at 200 (16 coins with multiplier 4) and
                // then at 300 (36) pays 16 and then 20. The text and the 100-coin check above use
                // the amount before this subtraction.
                if(ballScript.respawned == 0){
                    ballScript.EndlessPreviousReward = coins;
                }else{
                    coins -= ballScript.EndlessPreviousReward;
                }
                // Practice runs show the reward but add nothing to the coin balance.
                if (mode != "practice")
                    PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coins);
                // XP is paid only for distance beyond the stored best: best 200, x = 250.7 and
                // multiplier 2 give (250 − 200) × 2 = 100 XP, and 250 becomes the new best.
                if(x>PlayerPrefs.GetInt(bestName)){
                    PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + (int)(PlayerPrefs.GetFloat(xpName)*((int)x - PlayerPrefs.GetInt(bestName))));

                    PlayerPrefs.SetInt(bestName, (int)x);
                }
                // The score is reported on every game over, not only on a new best.
                Social.ReportScore ((int)x, leaderboardName, (bool success) => {});

            }
        }
        else
        {
            ui.gameoverPanel.SetActive(false);
            //distance based on ball poistion
            ui.total_distance.text = "score: " + (int)ball.transform.position.x;
            // These are set on every running frame so the window follows the last ground height:
            // ground at 3 allows heights from −3 to 9.
            ballScript.is_endless = true;
            ballScript.minH = ballScript.groundH -6;
			ballScript.maxH = ballScript.groundH + 6;
            // With the cheat flag set, holding the right mouse button moves the ball to the end of
            // the built track on every frame.
            if(ballScript.endless_cheat && Input.GetMouseButton(1)){
                skip();
            }
        }
    }

    /// <summary>
    /// Appends one random prefab from P at end. P must not be empty, because Random.Range(0, 0)
    /// returns 0 and P[0] is then read. Before adding, the oldest pieces are destroyed until at
    /// most 20 remain, so the list holds at most 22 after a straight and a segment.
    /// </summary>
    public void Add(List<GameObject> P)
    {
        cnt++;
        print(cnt+" : "+end.x);
        while (L.Count > 20)
        {
            Destroy(L[0]);
            L.RemoveAt(0);
        }
        if (dist > 0)
        {
            Add_straight(dist);
        }
        int j = Random.Range(0, P.Count);
        GameObject g;
        g = Instantiate(P[j]);
        g.transform.position = end;
        // In the pillars scene the first child of the new segment is shifted up or down by a whole
        // number from −2 to 2.
        if(modeName == "pillars"){
            int r = Random.Range(-2,3);
            GameObject pillar = g.transform.GetChild(0).gameObject;
            pillar.transform.position = new Vector3(pillar.transform.position.x, pillar.transform.position.y + r, 0);
        }
        L.Add(g);
        // The next joint comes from the prefab asset, not from the instance. Its last child's
        // position is added to end as the segment's exit offset, so the pillar shift above does
        // not move it.
        end += P[j].transform.GetChild(P[j].transform.childCount - 1).position;
    }

    /// <summary>
    /// Works like Add without the pillar shift, but it removes at most one old piece per call. With
    /// dist above zero the list therefore gains a piece on every call.
    /// </summary>
    public void PillarAdd(List<GameObject> P1)
    {
        cnt++;
        print(cnt+" : "+end.x);
        if (L.Count > 20)
        {
            Destroy(L[0]);
            L.RemoveAt(0);
        }
        if (dist > 0)
        {
            Add_straight(dist);
        }
        int j = Random.Range(0, P1.Count);
        GameObject g;
        g = Instantiate(P1[j]);
        g.transform.position = end;
        L.Add(g);
        end += P1[j].transform.GetChild(P1[j].transform.childCount - 1).position;
    }

    /// <summary>
    /// Places a straight cube stretched to dist along x, centred dist/2 + 0.5 past end, and
    /// advances end.x by dist: end.x = 0 and dist = 10 give a centre at 5.5 and a new end.x of 10.
    /// When gravity is positive the cube sits 4 units higher.
    /// </summary>
    public void Add_straight(float dist)
    {
        GameObject g = Instantiate(cube);
        g.transform.localScale = new Vector3(dist, 1, 1);
		if(ballScript.gravity > 0){
			g.transform.position = new Vector3(end.x + dist / 2 + 0.5f, end.y + 4, 0);
		}else
        	g.transform.position = new Vector3(end.x + dist / 2 + 0.5f, end.y, 0);
        end.x += dist;
        L.Add(g);
    }

    /// <summary>
    /// Moves the ball to 1.85 above the track end, recentres the ±6 height window on it and clears
    /// started.
    /// </summary>
    private void skip(){
        ball.transform.position = new Vector3(end.x, end.y + 1.85f, 0);
        ballScript.minH = ball.transform.position.y -6;
        ballScript.maxH = ball.transform.position.y + 6;
        ballScript.started = false;
    }

    /// <summary>
    /// Revives the run directly only when the ball script's AdEnable flag is off.
    /// </summary>
    public void respawn(){
        if(!ballScript.AdEnable){
            giveReward();
        }
    }

    /// <summary>
    /// Continues a run after game over. The ball drops 100 units and the camera moves to 3 above
    /// it. A 14-unit straight is built 2 below the ball, from 7 units behind it to 7 ahead, so
    /// end.x becomes ball x + 7 and the mode script keeps appending from there. Clearing rewardPaid
    /// and delay lets the next game over pay and restart as usual. respawned makes that payout
    /// subtract the first one, and the continue button is disabled.
    /// </summary>
    private void giveReward(){
        ballScript.pauseTrail();
        ballScript.disableTrail();
        ball.transform.position = new Vector3(ball.transform.position.x, ball.transform.position.y - 100, ball.transform.position.z);
        cam.transform.position = new Vector3(cam.transform.position.x, ball.transform.position.y + 3, cam.transform.position.z);
        end = new Vector3(ball.transform.position.x-7, ball.transform.position.y - 2, 0);
        Add_straight(14);
        ui.gameoverPanel.SetActive(false);
        ballScript.respawned = 1;
        ballScript.gameOver = false;
        rewardPaid = false;
        delay = 0;
        ui.continueB.interactable = false;
    }

    /// <summary>
    /// Maps the scene name to its mode's PlayerPrefs keys, leaderboard id and display name; any
    /// other scene name leaves them all null.
    /// </summary>
    private void fillNames(){
        modeName = SceneManager.GetActiveScene().name;
        if(modeName == "simple"){
            leaderboardName = "L02";
            runName = "simple_runs";
            coinName = "simple_coin";
            bestName = "simple_best";
            xpName = "simple_xp";
            displayName = "Simple";
        } else if (modeName == "standard"){
            leaderboardName = "L03";
            runName = "normal_runs";
            coinName = "standard_coin";
            bestName = "standard_best";
            xpName = "standard_xp";
            displayName = "Normal";
        } else if (modeName == "standard harder"){
            leaderboardName = "L04";
            runName = "hard_runs";
            coinName = "hard_coin";
            bestName = "harder_best";
            xpName = "hard_xp";
            displayName = "Hard";
        } else if (modeName == "pillars"){
            leaderboardName = "L05";
            runName = "pillars_runs";
            coinName = "pillars_coin";
            bestName = "pillar_best";
            xpName = "pillars_xp";
            displayName = "Pillars";
        } else if (modeName == "crack"){
            leaderboardName = "L06";
            runName = "wall_runs";
            coinName = "wall_coin";
            bestName = "crack_best";
            xpName = "wall_xp";
            displayName = "Wall";
        } else if (modeName == "invis"){
            leaderboardName = "L07";
            runName = "invis_runs";
            coinName = "invis_coin";
            bestName = "invis_best";
            xpName = "invis_xp";
            displayName = "Invisible";
        } else if (modeName == "dark"){
            leaderboardName = "L08";
            runName = "dark_runs";
            coinName = "dark_coin";
            bestName = "dark_best";
            xpName = "dark_xp";
            displayName = "Dark";
        } else if (modeName == "spin"){
            leaderboardName = "L09";
            runName = "spin_runs";
            coinName = "spin_coin";
            bestName = "spin_best";
            xpName = "spin_xp";
            displayName = "Spin";
        } else if (modeName == "inverse"){
            leaderboardName = "L10";
            runName = "inverse_runs";
            coinName = "inverse_coin";
            bestName = "inverse_best";
            xpName = "inverse_xp";
            displayName = "Inverse";
        } 
    }

}
