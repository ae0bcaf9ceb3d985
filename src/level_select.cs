/*
 * Level map screen. Start hides markers, wires one button per level to its build index, locks
 * later pages while too few save entries qualify, and restores the last page. Update turns arrow
 * clicks into page changes, eases the container ch toward the target, and saves the page every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level_select : MonoBehaviour
{   
    public List<Button> buttons;
    public Button left;
    public Button right;
    public GameObject ch;
    public GameObject res;
    private string s;
    private int i;
    private int p;
    private float dist;
    private bool l;
    private bool r;
    private float step;
    public Text t1;
    public Text t2;
    public Text LoadingText;
    public Text coinText;
    // Start is called before the first frame update
    void Start()
    {
        s = PlayerPrefs.GetString("s");
        // Indices 1 to 60 of the save string are read, so it needs at least 61 characters. A
        // character at or above '5' hides the object named "c (a)".
        for(int a=1;a<=60;a++){
            if(s[a]>='5'){
                GameObject.Find("c (" + a + ")").SetActive(false);
            }
        }

        buttons[0].onClick.AddListener(() => {
            SceneManager.LoadScene("mode_select");
        }); 

        coinText.text = PlayerPrefs.GetInt("coin").ToString();

        for(i=1;i<buttons.Count;i++){
            AddListener(buttons[i],i);
        }

        p = 1;
        l = false;
        r = false;
        dist = 0;
        PlayerPrefs.SetInt("res_x",(int)res.transform.position.x);
        PlayerPrefs.SetInt("res_y",(int)res.transform.position.y);
        step = res.transform.position.x/10;
        left.onClick.AddListener(() => {
            l = true;
        });
        right.onClick.AddListener(() => {
            r = true;
        });

        if(PlayerPrefs.GetInt("secret") == 0){
            // Both checks can apply: with 10 counted entries, buttons 21 to 60 are all disabled
            // and both t1 and t2 are shown.
            if(get_completed_count()<14){
                for(int a=21;a<=40;a++){
                    buttons[a].interactable = false;
                }
                t1.gameObject.SetActive(true);
            }
            
            if(get_completed_count()<30){
                for(int a=41;a<=60;a++){
                    buttons[a].interactable = false;
                }
                t2.gameObject.SetActive(true);
            }
        }

        p = PlayerPrefs.GetInt("page");
        if(p == 0){
            p = 1;
        }
        // Shifts the content left by one res x-offset for each page past the first, the same total
        // distance one arrow click scrolls.
        ch.transform.position = new Vector3(ch.transform.position.x - (p-1)*res.transform.position.x,ch.transform.position.y,0);

    }   

    // Update is called once per frame
    void Update()
    {   
        if(p == 1){
            left.interactable = false;
        }else{
            left.interactable = true;
        }

        if(p == 3){
            right.interactable = false;
        }else{
            right.interactable = true;
        }

        if(l){
            p--;
            dist += res.transform.position.x;
        }

        if(r){
            p++;
            dist -= res.transform.position.x;
        }
        PlayerPrefs.SetInt("page",p);
        l = false;
        r = false;

        // Each frame moves a fifth of the remaining distance. With res at x 100, a right click
        // sets dist to -100, and ch then moves -20, -16, -12.8 and so on toward the next page.
        step = dist*0.2f;

        ch.transform.position = new Vector3(ch.transform.position.x + step,ch.transform.position.y,0);
        dist -= step;

        if(Input.GetKey(KeyCode.Escape)){
            SceneManager.LoadScene("mode_select");
        }
    }

    /// <summary>
    /// Takes the index as a parameter so each lambda keeps its own value. Capturing the field i
    /// would read its final value at click time.
    /// </summary>
    private void AddListener(Button b, int a){
        b.onClick.AddListener(() => {
            LoadingText.gameObject.SetActive(true);
            SceneManager.LoadScene(a);
        });
    }

    /// <summary>
    /// Counts the characters after index 0 that are below '5'.
    /// </summary>
    private int get_completed_count(){
        int r = 0;
        string s = PlayerPrefs.GetString("s");
        for(int i=1;i<s.Length;i++){
            if(s[i]<'5'){
                r++;
            }
        }
        return r;
    }
}
