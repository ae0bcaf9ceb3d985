/*
 * Drives a Rigidbody ball through a state machine in FixedUpdate with these states: waiting for
 * the first tap, one-shot respawn reset, death, victory and running. While running, short raycasts
 * around the ball end the run on contact, held input jumps, and a horizontal speed floor and a
 * custom vertical force are applied every step. Update only latches a tap release so a frame with
 * no physics step does not lose it. fade_out and fade_in share the counter fcnt against fade_time:
 * one fades materials in from black at scene start, the other fades them out after death and
 * triggers the reload. Death and victory also write progress, coins, death counts and achievements
 * through PlayerPrefs and Social.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text;
using UnityEngine.SocialPlatforms;

public class ball_script : MonoBehaviour
{
    /// <summary>
    /// Horizontal speed floor. Each running step raises x velocity to at least this value, and the
    /// first tap launches the ball at exactly this speed.
    /// </summary>
    [SerializeField] public float speed;
    private Rigidbody rb;
    public bool firstFrame = true;
    // A tap released on a frame with no physics step is kept for the next step.
    bool tapped, stepped;
    private Collider cl;
    /// <summary>
    /// Length of both colour fades in fcnt units. fade_out adds 2 per step and fade_in adds 1 per
    /// step.
    /// </summary>
    private float fade_time = 120;
    /// <summary>
    /// Starting at 1 makes fade_out run from the first step: fcnt goes 1, 3, …, 121 over 60 steps.
    /// On the next step it is reset to 0, which stops the fade because fade_out requires fcnt &gt;
    /// 0.
    /// </summary>
    private float fcnt = 1;
    float t;
    bool particle_flag = true, death_flag = true, death_effects_flag = true;
    /// <summary>
    /// ball_fade_time drops by 0.005 per death step, so the blend factor (0.1 - ball_fade_time) /
    /// 0.1 grows from 0 to 1 over 20 steps.
    /// </summary>
    float particle_time = 1, ball_fade_time = 0.1f;
    public bool started = false, gameOver = false, is_endless = false, is_multi = false, paused = false, endless_cheat = false;
    public bool AdEnable = false;
    public bool dont_find_buttons = false;
    /// <summary>
    /// Static, so it is shared by every instance and survives a scene reload. That is why Start
    /// resets it.
    /// </summary>
    public static bool victory = false;
    /// <summary>
    /// A value of 1 selects the reset branch in FixedUpdate, which sets it to 2 so the reset runs
    /// only once.
    /// </summary>
    public int respawned = 0;
    float distToGround;
    Color platformColor, platformEmission, ballColor, ballEmission, skyColor, skyColor2;
    AudioSource AS;
    bool escapeReleased = true, flagVictory = false, fl = false;
    int currentSceneIndex;
    public bool jumpDisable = false;
    sfx_manager sfx;
    levelsUI ui;
    endlessUI uiE;
    GameObject cam;
    camera_script cs;
    Vector3 velocityAtPause;
    /// <summary>
    /// The sign of gravity decides which way counts as down for IsGrounded, jump and the side
    /// raycasts. previous_gravity lets the running branch notice a change and start
    /// gravityCooldown.
    /// </summary>
    public float gravity, previous_gravity;
    public float particleFadeSpeed = 0.01f;
    public int gravityCooldown = 0; int frame;
    /// <summary>
    /// The run ends when y leaves the range minH to maxH. Start uses -6 to 10, and a respawn
    /// recentres the range on the current height as y ± 6.
    /// </summary>
    public float minH, maxH, groundH;
    string s;
    string cur;

    public float ball_start_pos;
    public ParticleSystem explode_particle;
    public int EndlessPreviousReward;
    public Material platformMaterial, mt_default, ballMaterial, ballMaterialAlt, ballFadeMaterial, ballGlowMaterial, shootMT, shootMT1, shootMT2, boostMT, boostMT1, gravityMT, gravityMT1, glassMT, glassMT1;
    /// <summary>
    /// Indexed by the saved "skin" value, both to colour the ball and as the target of fade_out.
    /// </summary>
    public List<Material> BMTlist;
    int skin, jumpCounter = 0;

    public bool doubleJump = false;

    [HideInInspector]
    public GameObject trailParent;

    /// <summary>
    /// Indexed by the saved "trail" value, or by "previewTrail" in the previewLevel scene.
    /// </summary>
    public List<GameObject> trails;
    [HideInInspector]
    public GameObject trail;

    void Awake (){
       Application.targetFrameRate = 60;
    }
    void Start(){
        rb = GetComponent<Rigidbody>();
        cl = GetComponent<Collider>();
        currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        // These flags are set again here because victory is static and would otherwise keep its
        // value from the previous scene.
        started = false; gameOver = false; paused = false; victory = false; is_endless = false; is_multi = false;
        
        previous_gravity = gravity;
        gravityCooldown = 0;
        // Half the collider's height. Each raycast length adds a small margin to it, 0.1 for the
        // contact checks and 0.17 for ground detection.
        distToGround = cl.bounds.extents.y;
        minH = -6;
        maxH = 10;
        groundH = 0;
        ball_start_pos = transform.position.x;

        particle_time = 1;
        ball_fade_time = 0.1f;
        skin = PlayerPrefs.GetInt("skin");
        particle_flag = true; escapeReleased = true;
        respawned = 0;
        death_flag = true; death_effects_flag = true; jumpCounter = 0;
        EndlessPreviousReward = 0;

        if(explode_particle == null){
            explode_particle = GameObject.Find("explode_effect").GetComponent<ParticleSystem>();
        }
		// Lerping a material between the same source twice at t = 0 copies that skin's property
		// values onto the shared glow material.
		ballGlowMaterial.Lerp(BMTlist[skin], BMTlist[skin], 0); 
        cam = Camera.main.gameObject; cs = cam.GetComponent<camera_script>();
        skyColor = cam.GetComponent<Camera>().backgroundColor;

        s = PlayerPrefs.GetString("s");
		ballMaterial.Lerp(BMTlist[skin], BMTlist[skin], 0);
		platformMaterial.Lerp(mt_default, mt_default, 0);
		AS = GameObject.Find("music").GetComponent<AudioSource>();
        
        sfx = GameObject.Find("sfx").GetComponent<sfx_manager>();
        rb.freezeRotation = true;
        
        if(cam.GetComponent<levelsUI>() != null)
            ui = cam.GetComponent<levelsUI>();
        if(cam.GetComponent<endlessUI>() != null)
            uiE = cam.GetComponent<endlessUI>();
        
        // An existing "trail" object is reused, so several trails share one parent that
        // FadeParticle can walk.
        if(GameObject.Find("trail") == null){
            trailParent = new GameObject("trail");            
        }
        else{
            trailParent = GameObject.Find("trail"); 
        }

        // In previewLevel the trail is created at the prefab's own position; elsewhere it is
        // created at the ball's position.
        if(SceneManager.GetActiveScene().name == "previewLevel")
            trail = Instantiate(trails[PlayerPrefs.GetInt("previewTrail")]);
        else
            trail = Instantiate(trails[PlayerPrefs.GetInt("trail")], transform.position, transform.rotation);
        // Parenting under trailParent is what lets FadeParticle(trailParent) reach this trail.
        trail.transform.parent = trailParent.transform;
        enableTrail();
        // Builds a two-digit scene index for the level event name, for example 7 becomes "07" and
        // 12 stays "12".
        cur = ""+currentSceneIndex;
        if(cur.Length == 1) cur = "0" + cur;
    }
    /// <summary>
    /// A mouse release counts only when jumpDisable is false and the pointer is below 5/6 of the
    /// saved "res_y" (integer math: 1920 gives 1600). Space or Up releases count in every case.
    /// </summary>
    bool TapReleased() => (!jumpDisable && (Input.mousePosition.y< PlayerPrefs.GetInt("res_y")*5/6 && Input.GetMouseButtonUp(0))) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow);
    void Update(){
        // If a physics step already ran this frame (stepped), FixedUpdate saw the release itself;
        // otherwise the release is latched in tapped until the next step clears it.
        if (!stepped && TapReleased()) tapped = true;
        stepped = false;
    }
    void FixedUpdate(){
        frame++;
        // Runs every step, even while paused, so the start-of-scene fade still completes.
        fade_out();
        if (!paused && !cs.free_cam){
            if(IsGrounded()){
                groundH = transform.position.y;
            }
            // Ramps the music back up by 0.4% of the saved volume per step. From the 0.3× level
            // set on pause or death, that takes about 175 steps.
            if(AS.volume < PlayerPrefs.GetFloat("musicV")){
                AS.volume += 0.004f * PlayerPrefs.GetFloat("musicV");
            }
            if(!started) {
                // Before the first tap only gravity acts, and x and z velocity are cleared so the
                // ball stays in place.
                rb.AddForce(new Vector3(0, gravity, 0)); rb.velocity = new Vector3(0, rb.velocity.y, 0);
                if (tapped || TapReleased()) {
                    playTrail(); rb.velocity = new Vector3(speed, 0, 0); started = true;
                    if(!AS.isPlaying) AS.Play();
                }
            }
            else if (respawned == 1){
				ballMaterial.Lerp(BMTlist[skin], BMTlist[skin], 0);
                rb.constraints = RigidbodyConstraints.None;
                // The allowed height range is moved to centre on wherever the ball was respawned.
                minH = transform.position.y - 6; maxH = transform.position.y + 6;
                gameOver = false; started = false; respawned = 2; particle_time = 1; ball_fade_time = 0.1f; particle_flag = true; death_flag = true; death_effects_flag = true;
            }
            else if (gameOver){
                // Runs once per death. It snapshots the current colours as fade_in's start points,
                // and shootMT2 holds a separate copy because fade_in overwrites shootMT itself.
                if(death_effects_flag){
                    AS.volume = 0.3f * PlayerPrefs.GetFloat("musicV");
                    sfx.PlayDeathSound();
                    cs.Shake();
                    death_effects_flag = false;
                    platformColor = platformMaterial.color; platformEmission = platformMaterial.GetColor("_EmissionColor");
                    ballColor = ballGlowMaterial.color; ballEmission = ballGlowMaterial.GetColor("_EmissionColor");
                    skyColor2 = cam.GetComponent<Camera>().backgroundColor;
                    shootMT2 = new Material(shootMT);
                    shootMT2.CopyPropertiesFromMaterial(shootMT);
                }
                fade_in();
                explode_particle.transform.position = transform.position;
                rb.velocity = new Vector3(0, 0, 0); rb.constraints = RigidbodyConstraints.FreezeAll;
				// Uses ball_fade_time before this step's decrement, so the first death step blends
				// at 0 and the 21st at 1.
				ballMaterial.Lerp(BMTlist[skin], ballFadeMaterial, (0.1f - ball_fade_time) /0.1f);
                particle_time -= 0.005f;
                ball_fade_time -= 0.005f;

                if(particle_flag){ 
                    explode_particle.Play(); 
                    particle_flag = false; 
                }
                
                // Counts a death once, outside endless mode, only while this level's character in
                // s is above '4'. Victory overwrites it with '1'–'4', so deaths after the first
                // completion are not counted. s must be longer than the scene index.
                if(death_flag && !is_endless && s[currentSceneIndex] > '4'){

                    PlayerPrefs.SetInt("d" + currentSceneIndex, PlayerPrefs.GetInt("d" + currentSceneIndex) + 1);
                    PlayerPrefs.SetInt("deaths", PlayerPrefs.GetInt("deaths") + 1);
                    death_flag = false;
                }
                // If fcnt was 0 at death, fade_in needs 122 steps to pass fade_time + 1. Endless
                // mode never reloads from here.
                if(!is_endless && fcnt > fade_time + 1){
                    SceneManager.LoadScene(currentSceneIndex); 
                }
            }

            else if (victory){
                // flagVictory keeps the rewards and reports to the first victory step.
                if(!flagVictory){
                    flagVictory = true;
                    // Scene index 60 neither freezes the ball nor opens the victory panel.
                    if(currentSceneIndex != 60){ rb.constraints = RigidbodyConstraints.FreezeAll;
                    ui.victoryPanel.SetActive(true);}
                    // Coins and xp for the level ("lc"/"lx" plus index) are added only when
                    // "complete" plus index is still 0, so replays give nothing.
                    if(PlayerPrefs.GetInt("complete"+currentSceneIndex) == 0){
                        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + PlayerPrefs.GetInt("lc" + currentSceneIndex));
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + PlayerPrefs.GetInt("lx" + currentSceneIndex));
                    }
                    LogAchievedLevelEvent("level" + cur);
                    StringBuilder sb = new StringBuilder(s);
                    // Random.Range with ints excludes the upper bound, so the level's character
                    // becomes '1', '2', '3' or '4'.
                    sb[currentSceneIndex] = Random.Range(1,5).ToString()[0];
                    s = sb.ToString();
                    PlayerPrefs.SetString("s", s);
                    PlayerPrefs.SetInt("complete"+currentSceneIndex, 1);
                    // Counts are re-read for each check, so one victory can report several
                    // thresholds at once.
                    if(stats.get_completed_count() >= 20) Social.ReportProgress("A01", 100.0f, success => { });
                    if(stats.get_completed_count() >= 40) Social.ReportProgress("A02", 100.0f, success => { });
                    if(stats.get_completed_count() >= 60) Social.ReportProgress("A03", 100.0f, success => { });
                    if(currentSceneIndex == 18) Social.ReportProgress("A04", 100.0f, success => { });
                    if(currentSceneIndex == 37) Social.ReportProgress("A05", 100.0f, success => { });
                    if(currentSceneIndex == 55) Social.ReportProgress("A06", 100.0f, success => { });
                    if(stats.get_completed_count() >= 60 && PlayerPrefs.GetInt("deaths") < 100) Social.ReportProgress("A09", 100.0f, success => { });
                    fl = true;
                    Social.ReportScore(stats.get_completed_count(), "L01", success => { });
                }
                // In tmp22 victory is cleared, so the next step falls back to the running branch.
                // Elsewhere the trail keeps fading each step.
                if(SceneManager.GetActiveScene().name == "tmp22") victory = false;
                else
                    FadeParticle(trailParent);
                // Space or Return loads the next scene in build order.
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
                    SceneManager.LoadScene(currentSceneIndex+1);
            }
            else {

                // A change of gravity starts a 20-step cooldown that skips the vertical contact
                // rays below, so the flip itself does not end the run.
                if (gravity != previous_gravity) { gravityCooldown = 20; } previous_gravity = gravity;
                if (gravityCooldown > 0) { gravityCooldown--; }
                var pos_low = new Vector3(transform.position.x, transform.position.y - 0.25f, transform.position.z);
                var pos_high = new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z);
                var pos_left = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
                var pos_right = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
                var pos_third = new Vector3(transform.position.x, transform.position.y -0.33f, transform.position.z);
                
                // pos_low is 0.25 below centre, and -Vector3.left points forward along +x. A
                // blocking hit ahead while in the air ends the run.
                if(!IsGrounded() && Physics.Raycast(pos_low, -Vector3.left, distToGround + 0.1f)) {Debug.Log(111111);gameOver = true;}

                // This forward ray sits 0.25 above centre and ends the run even when grounded.
                if (Physics.Raycast(pos_high, -Vector3.left, distToGround + 0.1f)) {Debug.Log(222222); gameOver = true;}

                if (transform.position.y < minH || transform.position.y > maxH) {Debug.Log(333333); gameOver = true;}

                // -Vector3.forward and -Vector3.back point along -z and +z, so these two rays
                // catch side contact from the lower probe point.
                if (Physics.Raycast(pos_third, -Vector3.forward, distToGround + 0.1f)) {Debug.Log(66666); gameOver = true;}
                if (Physics.Raycast(pos_third, -Vector3.back, distToGround + 0.1f)) {Debug.Log(66666); gameOver = true;}

                if (gravityCooldown == 0){
                    if (gravity < 0){
                        // With gravity below zero, -Vector3.down points up, so the rays from 0.2
                        // behind and ahead of centre detect a surface on the side away from
                        // gravity.
                        if (Physics.Raycast(pos_left, -Vector3.down, distToGround + 0.1f) || Physics.Raycast(pos_right, -Vector3.down, distToGround + 0.1f)) {Debug.Log(44444); gameOver = true;}

                    }
                    if (gravity > 0){
                        // With gravity above zero the mirror case applies: -Vector3.up points
                        // down, away from the flipped gravity.
                        if (Physics.Raycast(pos_left, -Vector3.up, distToGround + 0.1f) || Physics.Raycast(pos_right, -Vector3.up, distToGround + 0.1f)) {Debug.Log(55555); gameOver = true;}
                    }
                }
                // The button only needs to be held, so a grounded ball jumps again on every step.
                // The mouse counts below 5/6 of "res_y" or right of "res_x"/11.
                if(!jumpDisable && (Input.mousePosition.y < PlayerPrefs.GetInt("res_y") * 5/6 || Input.mousePosition.x > PlayerPrefs.GetInt("res_x")/11) && (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow) ) && IsGrounded()) jump();
                if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow)) firstFrame = true;

                // A ball already faster than speed keeps its x velocity; otherwise x is raised to
                // speed. z is zeroed in both cases so the ball stays in its lane.
                if (rb.velocity.x > speed) {
                    rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, 0);
                } else { 
                    rb.velocity = new Vector3(speed, rb.velocity.y, 0); 
                }
                rb.AddForce(new Vector3(0, gravity, 0));
                // Counts down the five-step window in which jump stays silent.
                if(jumpCounter > 0) jumpCounter--;
            }
        }
        if(cs.free_cam){
            FadeParticle(trailParent);
        }
        // When paused, Escape resumes; escapeReleased then blocks the pause line below from firing on the
        // same press.
        if (paused && escapeReleased && (Input.GetKey(KeyCode.Escape)) && !cs.free_cam) {resume(); escapeReleased = false;}
        if (escapeReleased && (Input.GetKey(KeyCode.Escape))) {pause(); escapeReleased = false;}
        // escapeReleased is set again only on release, so holding Escape toggles once.
        if (!Input.GetKey(KeyCode.Escape))
        {
            escapeReleased = true;
        }
        // Clears the latched tap and tells Update that a physics step has run.
        tapped = false; stepped = true;
    }

    public void jump(){
        // The sound plays only when jumpCounter is 0, so jumps within five steps of each other
        // make one sound.
        if(jumpCounter == 0){
            sfx.PlayjumpSound(); jumpCounter = 5;
        }
        // The jump pushes away from gravity: 11.5 up when gravity is negative, -11.5 when it is
        // positive.
        if (gravity < 0)
            rb.velocity = new Vector3(rb.velocity.x, 11.5f, 0);
        else
            rb.velocity = new Vector3(rb.velocity.x, -11.5f, 0);
    }

    public bool IsGrounded(){
        // Probes from 0.3 behind centre toward the gravity side, with a 0.17 margin past the
        // collider's half-height.
        var pos = new Vector3(transform.position.x - 0.3f, transform.position.y, transform.position.z);
        if(gravity<0) return Physics.Raycast(pos, -Vector3.up, distToGround + 0.17f);
        else return Physics.Raycast(pos, -Vector3.down, distToGround + 0.17f);
    }

    public void pause(){
        paused = true; ui.pausePanel.SetActive(true); ui.pauseB.gameObject.SetActive(false);
        // Position is frozen and the velocity saved so resume can restore it exactly.
        velocityAtPause = rb.velocity;rb.constraints = RigidbodyConstraints.FreezePosition;
        AS.volume = 0.3f * PlayerPrefs.GetFloat("musicV");
        pauseTrail();
    }

    public void resume(){
        paused = false; ui.pausePanel.SetActive(false); ui.pauseB.gameObject.SetActive(true);
        rb.constraints = RigidbodyConstraints.None; rb.velocity = velocityAtPause;  
        // The ad panel is hidden on resume only in scenes with index below 54.
        if(currentSceneIndex < 54) ui.AdPanel.SetActive(false);
        AS.volume = PlayerPrefs.GetFloat("musicV");
        playTrail();
    }

    public void LoadMap()
    {
        // Costs 5 coins and runs only when AdEnable is false and at least 5 coins are saved.
        if(!AdEnable && PlayerPrefs.GetInt("coin") >= 5){
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 5);
            giveReward();
        }
    }
    void giveReward(){ 
        cs.follow = false; cs.free_cam = true; paused = false;
        // Hides the ball by moving it 20 units past "Cube finish" and scaling it to zero, switches
        // the camera to free mode and records "map" plus the index.
        transform.position = GameObject.Find("Cube finish").transform.position + new Vector3(20,0,0);
        transform.localScale = new Vector3(0,0,0); ui.resumeB.interactable = false; ui.mapB.interactable = false;
        ui.pausePanel.SetActive(false); ui.AdPanel.SetActive(false); ui.pauseB.gameObject.SetActive(true);
        PlayerPrefs.SetInt("map" + currentSceneIndex , 1);
    }
    public void fade_in(){
        if(!is_endless){
            fcnt += 1f;
            // fcnt / fade_time passes 1 after 120 steps; Color.Lerp clamps it there. The sky
            // returns to its start colour, material colours go to black and emissions go to the
            // sky colour.
            cam.GetComponent<Camera>().backgroundColor = Color.Lerp(skyColor2, skyColor, fcnt / fade_time);     
            platformMaterial.color = Color.Lerp(platformColor, Color.black, fcnt / fade_time);
            platformMaterial.SetColor("_EmissionColor", Color.Lerp(platformEmission, skyColor, fcnt / fade_time));
            ballGlowMaterial.color = Color.Lerp(ballColor, Color.black, fcnt / fade_time);
            ballGlowMaterial.SetColor("_EmissionColor", Color.Lerp(ballEmission, skyColor, fcnt / fade_time));
            shootMT.color = Color.Lerp(shootMT2.color, Color.black, fcnt / fade_time);
            shootMT.SetColor("_EmissionColor", Color.Lerp(shootMT2.GetColor("_EmissionColor"), skyColor, fcnt / fade_time));
            boostMT.color = Color.Lerp(boostMT1.color, Color.black, fcnt / fade_time);
            boostMT.SetColor("_EmissionColor", Color.Lerp(boostMT1.GetColor("_EmissionColor"), skyColor, fcnt / fade_time));
            gravityMT.color = Color.Lerp(gravityMT1.color, Color.black, fcnt / fade_time);
            gravityMT.SetColor("_EmissionColor", Color.Lerp(gravityMT1.GetColor("_EmissionColor"), skyColor, fcnt / fade_time));
            glassMT.color = Color.Lerp(glassMT1.color, Color.black, fcnt / fade_time);
            glassMT.SetColor("_EmissionColor", Color.Lerp(glassMT1.GetColor("_EmissionColor"), skyColor, fcnt / fade_time));
        }
        // The trail fades even in endless mode, where the colour fade is skipped.
        FadeParticle(trailParent);
    }
    /// <summary>
    /// Recursively lowers every alpha key by particleFadeSpeed on this object and on all its
    /// descendants. At 0.01, a key at alpha 1 reaches about 0 after roughly 100 calls, and then a
    /// TrailRenderer is disabled.
    /// </summary>
    public void FadeParticle(GameObject tr){
        if(tr.GetComponent<ParticleSystem>() != null){ 
            var colorModule = tr.GetComponent<ParticleSystem>().colorOverLifetime;
			var colorKeys = colorModule.color.gradient.alphaKeys;
			for (var i = 0; i < colorKeys.Length; i++){
				colorKeys[i] = new GradientAlphaKey(colorKeys[i].alpha - particleFadeSpeed, colorKeys[i].time);
			}
			// The edited alpha keys take effect only once a new Gradient is built from them and
			// assigned back.
			var gradient = new Gradient(); gradient.SetKeys(colorModule.color.gradient.colorKeys, colorKeys);
			colorModule.color = gradient;
        }
        if(tr.GetComponent<TrailRenderer>() != null){
            var trailRenderer = tr.GetComponent<TrailRenderer>();
			var colorKeys = trailRenderer.colorGradient.alphaKeys;
            // Only the first alpha key is tested, so the renderer is disabled once that key is no
            // longer positive.
            if(colorKeys[0].alpha > 0){
                for (var i = 0; i < colorKeys.Length; i++){
                    colorKeys[i] = new GradientAlphaKey(colorKeys[i].alpha - particleFadeSpeed, colorKeys[i].time);
                }
                var gradient = new Gradient(); gradient.SetKeys(trailRenderer.colorGradient.colorKeys, colorKeys); trailRenderer.colorGradient = gradient;
            }
            else tr.GetComponent<TrailRenderer>().enabled = false;
        }
        for(int i=0;i<tr.transform.childCount;++i){
            FadeParticle(tr.transform.GetChild(i).gameObject);
        }
    }
    public void fade_out(){
        if(!gameOver){
            // Runs only while fcnt is between 0 and fade_time, so it stops permanently after reset
            // to 0 until something raises fcnt again.
            if(fcnt < fade_time && fcnt > 0){
                fcnt += 2f;
                platformMaterial.color = Color.Lerp(Color.black, mt_default.color, fcnt / fade_time);
                platformMaterial.SetColor("_EmissionColor", Color.Lerp(skyColor, mt_default.GetColor("_EmissionColor"), fcnt / fade_time));
                ballMaterial.color = Color.Lerp(Color.black, BMTlist[skin].color, fcnt / fade_time);
                ballMaterial.SetColor("_EmissionColor", Color.Lerp(skyColor, BMTlist[skin].GetColor("_EmissionColor"), fcnt / fade_time));
                shootMT.color = Color.Lerp(Color.black, shootMT1.color, fcnt / fade_time);
                shootMT.SetColor("_EmissionColor", Color.Lerp(skyColor, shootMT1.GetColor("_EmissionColor"), fcnt / fade_time));
                boostMT.color = Color.Lerp(Color.black, boostMT1.color, fcnt / fade_time);
                boostMT.SetColor("_EmissionColor", Color.Lerp(skyColor, boostMT1.GetColor("_EmissionColor"), fcnt / fade_time));
                gravityMT.color = Color.Lerp(Color.black, gravityMT1.color, fcnt / fade_time);
                gravityMT.SetColor("_EmissionColor", Color.Lerp(skyColor, gravityMT1.GetColor("_EmissionColor"), fcnt / fade_time));
                glassMT.color = Color.Lerp(Color.black, glassMT1.color, fcnt / fade_time);
                glassMT.SetColor("_EmissionColor", Color.Lerp(skyColor, glassMT1.GetColor("_EmissionColor"), fcnt / fade_time));
            }
            else fcnt = 0;
            
        }
    }
    /// <summary>
    /// Pauses the root particle system if there is one and the particle system of each direct
    /// child. Deeper descendants are not visited.
    /// </summary>
    public void pauseTrail(){
        if(trail.GetComponent<ParticleSystem>() != null){ 
            trail.GetComponent<ParticleSystem>().Pause();
        }
		for(int i=0;i<trail.transform.childCount;++i){
			trail.transform.GetChild(i).GetComponent<ParticleSystem>().Pause();
		}
    }
    /// <summary>
    /// Mirrors pauseTrail, restarting the same systems.
    /// </summary>
    public void playTrail(){
        if(trail.GetComponent<ParticleSystem>() != null){ 
            trail.GetComponent<ParticleSystem>().Play();
        }
		for(int i=0;i<trail.transform.childCount;++i){
			trail.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
		}
    }
    public void disableTrail(){
		if(trail.GetComponent<TrailRenderer>() != null){
			trail.GetComponent<TrailRenderer>().enabled = false;
		}
    }
    public void enableTrail(){
		if(trail.GetComponent<TrailRenderer>() != null){
			trail.GetComponent<TrailRenderer>().enabled = true;
		}
    }
    
	public void LogAchievedLevelEvent(string level) {
        Debug.Log(level);
    }
    public void LogLevelStartEvent(string level) {
	}
}
