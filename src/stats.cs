/*
 * Displays progress figures and per-mode best scores read from PlayerPrefs, where an unset best
 * shows 0. It also offers static helpers that other scenes call to derive completed levels, deaths
 * and player level from saved keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class stats : MonoBehaviour
{
    public Button back;
    public Text completed, deaths, score;
    public Text standard, harder, pillar, simple, dark, invis, crack, spin, inverse;
    void Start()
    {
        back.onClick.AddListener(() => { SceneManager.LoadScene(0); });
        completed.text = "completed: " + get_completed_count();
        deaths.text = "deaths: " + get_death_count();
        // Integer math: 0 completed and 0 deaths give 100*10*10/100 = 100; 10 completed and 50
        // deaths give 40000/150 = 266.
        score.text = "overall score: " + (100 * (get_completed_count() + 10) * (get_completed_count() + 10) / (get_death_count() + 100));

        standard.text = "normal: " + PlayerPrefs.GetInt("standard_best");
        harder.text = "hard: " + PlayerPrefs.GetInt("harder_best");
        pillar.text = "pillars: " + PlayerPrefs.GetInt("pillar_best");
        simple.text = "simple: " + PlayerPrefs.GetInt("simple_best");
        dark.text = "dark: " + PlayerPrefs.GetInt("dark_best");
        invis.text = "invis: " + PlayerPrefs.GetInt("invis_best");
        crack.text = "wall: " + PlayerPrefs.GetInt("crack_best");
        spin.text = "spin: " + PlayerPrefs.GetInt("spin_best");
        inverse.text = "inverse: " + PlayerPrefs.GetInt("inverse_best");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape)) SceneManager.LoadScene("main_menu");
    }
    public static int get_completed_count()
    {
        int k = 0;
        string s = PlayerPrefs.GetString("s");
        // Counts characters below '5' from index 1 onward; an empty or missing string gives 0.
        for (int i = 1; i < s.Length; i++) if (s[i] < '5') k++;
        return k;
    }
    public static int get_death_count()
    {
        int k = 0;
        for (int i = 1; i < 200; i++) k += PlayerPrefs.GetInt("d" + i);
        return k;
    }
    public static int calculate_player_level()
    {
        int k = PlayerPrefs.GetInt("xp");
        int i = 1;
        int j = 100;
        // Each level costs 100 xp more than the last: 250 xp leaves 150 after the first 100, which
        // is below 200, so level 2; 300 xp reaches level 3.
        while (k >= j)
        {
            k -= j;
            j += 100;
            i++;
        }
        return i;
    }
}
