/*
 * Lets the player pick multi mode modifiers, each stored as a PlayerPrefs flag named multi_ plus
 * the mode. Start shows the marker of every flag already set, then wires each toggle button to
 * flip its flag and marker together; a stored 0 becomes 1 and any other value becomes 0. Update
 * counts set flags each frame and enables the find button only when at least four of the seven are
 * on. getModeMask packs the seven flags into a string in a fixed order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class multiplayer : MonoBehaviour
{
    public Button backB, findB;
    public Button hardB, pillarB, wallB, invisB, darkB, spinB, inverseB;//they toggle when clicked
    public GameObject findText, hardT, pillarT, wallT, invisT, darkT, spinT, inverseT;//their active state changes

    // Start is called before the first frame update
    void Start()
    {
        //just set up the mask from before
        if (PlayerPrefs.GetInt("multi_hard") == 1) hardT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_pillar") == 1) pillarT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_wall") == 1) wallT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_invis") == 1) invisT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_dark") == 1) darkT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_spin") == 1) spinT.SetActive(true);
        if (PlayerPrefs.GetInt("multi_inverse") == 1) inverseT.SetActive(true);
        hardB.onClick.AddListener(()=> { if (PlayerPrefs.GetInt("multi_hard") == 0) { hardT.SetActive(true); PlayerPrefs.SetInt("multi_hard", 1); } else { hardT.SetActive(false); PlayerPrefs.SetInt("multi_hard", 0); } });
        pillarB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_pillar") == 0) { pillarT.SetActive(true); PlayerPrefs.SetInt("multi_pillar", 1); } else { pillarT.SetActive(false); PlayerPrefs.SetInt("multi_pillar", 0); } });
        wallB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_wall") == 0) { wallT.SetActive(true); PlayerPrefs.SetInt("multi_wall", 1); } else { wallT.SetActive(false); PlayerPrefs.SetInt("multi_wall", 0); } });
        invisB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_invis") == 0) { invisT.SetActive(true); PlayerPrefs.SetInt("multi_invis", 1); } else { invisT.SetActive(false); PlayerPrefs.SetInt("multi_invis", 0); } });
        darkB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_dark") == 0) { darkT.SetActive(true); PlayerPrefs.SetInt("multi_dark", 1); } else { darkT.SetActive(false); PlayerPrefs.SetInt("multi_dark", 0); } });
        spinB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_spin") == 0) { spinT.SetActive(true); PlayerPrefs.SetInt("multi_spin", 1); } else { spinT.SetActive(false); PlayerPrefs.SetInt("multi_spin", 0); } });
        inverseB.onClick.AddListener(() => { if (PlayerPrefs.GetInt("multi_inverse") == 0) { inverseT.SetActive(true); PlayerPrefs.SetInt("multi_inverse", 1); } else { inverseT.SetActive(false); PlayerPrefs.SetInt("multi_inverse", 0); } });
        backB.onClick.AddListener(() => { SceneManager.LoadScene("mode_select"); });
    }

    // Update is called once per frame
    void Update()
    {
        //simple find button management
        if (selectedCount() < 4) { findText.SetActive(true); findB.interactable = false; }
        else if (selectedCount() >= 4) { findText.SetActive(false); findB.interactable = true; }
    }
    /// <summary>
    /// Counts flags equal to exactly 1; unset keys read as 0 and are not counted, so the result
    /// ranges from 0 to 7.
    /// </summary>
    public int selectedCount()
    {
        int k = 0;
        if (PlayerPrefs.GetInt("multi_hard") == 1) k++;
        if (PlayerPrefs.GetInt("multi_pillar") == 1) k++;
        if (PlayerPrefs.GetInt("multi_wall") == 1) k++;
        if (PlayerPrefs.GetInt("multi_invis") == 1) k++;
        if (PlayerPrefs.GetInt("multi_dark") == 1) k++;
        if (PlayerPrefs.GetInt("multi_spin") == 1) k++;
        if (PlayerPrefs.GetInt("multi_inverse") == 1) k++;
        return k;
    }
    /// <summary>
    /// Appends each stored value in the order hard, pillar, wall, invis, dark, spin, inverse; with
    /// only pillar and dark on it returns 0100100. The string is seven characters long while every
    /// value is 0 or 1.
    /// </summary>
    public string getModeMask()
    {
        string s = "";
        s += PlayerPrefs.GetInt("multi_hard")+"";
        s += PlayerPrefs.GetInt("multi_pillar") + "";
        s += PlayerPrefs.GetInt("multi_wall") + "";
        s += PlayerPrefs.GetInt("multi_invis") + "";
        s += PlayerPrefs.GetInt("multi_dark") + "";
        s += PlayerPrefs.GetInt("multi_spin") + "";
        s += PlayerPrefs.GetInt("multi_inverse") + "";
        return s;
    }

}
