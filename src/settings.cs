/*
 * Shows the options screen. Start wires the reset dialog and loads the stored quality, vsync and
 * volume into the controls; from then on Update writes the control state back to PlayerPrefs and
 * applies it every frame, so a change takes effect with no confirm step. Confirming reset clears
 * progress keys but leaves these settings in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class settings : MonoBehaviour
{
    public Button resetB, back;
    public Toggle vsync, qualityToggle;
    public Slider musicV, sfxV;
    public GameObject ResetPanel;
    public Button yes, no;
    /// <summary>
    /// Used on reset to restore the lx reward values, keyed by list index in the same way main_menu
    /// stores them.
    /// </summary>
    public List<int> levels_xp;
    void Start()
    {
        resetB.onClick.AddListener(()=> { ResetPanel.SetActive(true); });
        back.onClick.AddListener(() => { SceneManager.LoadScene(0); });
        no.onClick.AddListener(()=> { ResetPanel.SetActive(false); });
        yes.onClick.AddListener(()=> {
            //clear the level code, the coin and xp, the stats, the achievemnt and leaderboard values
            PlayerPrefs.DeleteKey("s");
            // Covers d1 to d199, the same range stats sums for deaths.
            for (int i = 1; i < 200; i++)PlayerPrefs.SetInt("d" + i, 0);
            PlayerPrefs.DeleteKey("secret");
            PlayerPrefs.SetInt("xp", 0);
            PlayerPrefs.SetInt("deaths", 0);
            PlayerPrefs.DeleteKey("standard_best");
            PlayerPrefs.DeleteKey("harder_best");
            PlayerPrefs.DeleteKey("pillar_best");
            PlayerPrefs.DeleteKey("simple_best");
            PlayerPrefs.DeleteKey("dark_best");
            PlayerPrefs.DeleteKey("invis_best");
            PlayerPrefs.DeleteKey("crack_best");
            PlayerPrefs.DeleteKey("spin_best");
            PlayerPrefs.DeleteKey("inverse_best");

            for (int i = 0; i < levels_xp.Count; i++) { PlayerPrefs.SetInt("lx" + i, levels_xp[i]); }

            ResetPanel.SetActive(false);
        });

        //load the current settings
        if (PlayerPrefs.GetInt("quality") == 0) qualityToggle.isOn = false;else qualityToggle.isOn = true;
        if (PlayerPrefs.GetInt("vsync") == 0) vsync.isOn = false;else vsync.isOn = true;
        musicV.value = PlayerPrefs.GetFloat("musicV");
        sfxV.value = PlayerPrefs.GetFloat("sfxV");
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape)) SceneManager.LoadScene("main_menu");
        //always update the volume pref and quality based on the values uf the toggle and slider state
        if (qualityToggle.isOn) { QualitySettings.SetQualityLevel(2); PlayerPrefs.SetInt("quality", 2); }
        else { QualitySettings.SetQualityLevel(0); PlayerPrefs.SetInt("quality", 0); }
        if (vsync.isOn) { QualitySettings.vSyncCount = 1; PlayerPrefs.SetInt("vsync", 1); }
        else { QualitySettings.vSyncCount = 0; PlayerPrefs.SetInt("vsync", 0); }
        PlayerPrefs.SetFloat("musicV", musicV.value);
        PlayerPrefs.SetFloat("sfxV", sfxV.value); 
        // Looks up the music object by name every frame; a scene without it throws here.
        GameObject.Find("music").GetComponent<AudioSource>().volume = musicV.value;

    }
}
