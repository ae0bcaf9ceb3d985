/*
 * Runs the trail shop screen. Start builds a row of buy, use and tick controls for each trail from
 * the children of `trailsParent`. It sets each row from the PlayerPrefs keys `haveTrail`+i and
 * `trail`. The button listeners change coins, ownership and the selected trail, and they keep the
 * ticks in sync. Update shows the coin count and makes it pulse after a purchase the player cannot
 * afford. LateUpdate scrolls the list by drag, with inertia, or by mouse wheel, and keeps it
 * between `res_y` and the `last` object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class trails : MonoBehaviour
{
    public Button back;
    public Text coinText;
    public GameObject trailsParent;
    public GameObject last;
    public float scrollSpeed;
    private Vector3 pre, dif;
    private bool isTouching;
    private int y, coinState;
    public Color coin1, coin2;
    private List<Button> buy=new List<Button>();
    private List<Button> use = new List<Button>();
    private List<GameObject> tick = new List<GameObject>();
    private int[] prices = { 100, 100, 100, 100 };
    private void Start()
    {
        back.onClick.AddListener(() => { SceneManager.LoadScene("shop"); });
        pre = Vector3.zero;
        dif = Vector3.zero;
        isTouching = false;
        y = PlayerPrefs.GetInt("res_y");
        // The final child is left out of the loop. In each row, child 0 is the tick, child 1 is
        // the use button and child 2 is the buy button. The list index equals i because all three
        // lists start empty.
        for (int i = 0; i < trailsParent.transform.childCount - 1; i++)
        {
            var g = trailsParent.transform.GetChild(i).gameObject;
            tick.Add(g.transform.GetChild(0).gameObject);
            buy.Add(g.transform.GetChild(2).gameObject.GetComponent<Button>());
            use.Add(g.transform.GetChild(1).gameObject.GetComponent<Button>());
            AddListenerBuy(buy[i],i);
            AddListenerUse(use[i],i);
            if(PlayerPrefs.GetInt("haveTrail"+i)==1){
                buy[i].gameObject.SetActive(false);
            }else{
                use[i].gameObject.SetActive(false);
            }
            // An unset `trail` key reads as 0, so trail 0 shows as selected by default.
            if(PlayerPrefs.GetInt("trail")!=i){
                tick[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A pulse runs 40 to 72 in 8 frames of +4, then back down to 40 or less, where `coinState`
        // returns to 0.
        if (coinState == 1)
        {
            coinText.fontSize += 4;
        }else if(coinState == 2)
        {
            coinText.fontSize -= 4;
        }
        if (coinText.fontSize >= 70)
        {
            coinState = 2;
        }
        if (coinText.fontSize <= 40)
        {
            coinState = 0;
        }
        // At font size 40 the colour is `coin1`, and at 55 it reaches `coin2`. Lerp clamps sizes
        // above 55 to `coin2`.
        coinText.color = Color.Lerp(coin1, coin2, (coinText.fontSize - 40) / 15f);
        coinText.text = PlayerPrefs.GetInt("coin").ToString();
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("shop");
        }
    }
    void LateUpdate()
    {
        // The first frame of a press records the start point. While the button is held, `dif` is
        // the movement since the last frame. After release, `dif` shrinks by 0.9 each frame.
        if (!isTouching && Input.GetMouseButton(0))
        {
            isTouching = true;
            pre = Input.mousePosition;
        }
        else if (!Input.GetMouseButton(0))
        {
            isTouching = false;
        }
        if (isTouching)
        {
            dif = pre - Input.mousePosition;
            pre = Input.mousePosition;
        }
        else
        {
            dif *= 0.9f;
        }
        // Moving the mouse up makes `dif.y` negative, so the list moves up with the drag.
        trailsParent.transform.position = new Vector3(trailsParent.transform.position.x, trailsParent.transform.position.y - dif.y * 1, 0);
        if (trailsParent.transform.position.y < y)
        {
            trailsParent.transform.position = new Vector3(trailsParent.transform.position.x, y, 0);
        }
        // If `last` rises above y 0, the whole list is shifted back so that `last` sits at 0. This
        // is the upper scroll limit.
        if (last.transform.position.y > 0)
        {
            trailsParent.transform.Translate(0, -last.transform.position.y, 0);
        }
        // A wheel tick sets a fixed velocity. It then decays like a released drag.
        if (Input.mouseScrollDelta.y > 0)
        {
            dif = new Vector3(0, scrollSpeed, 0);
        }
        if (Input.mouseScrollDelta.y < 0)
        {
            dif = new Vector3(0, -scrollSpeed, 0);
        }
    }
    private void AddListenerBuy(Button b, int a){
        b.onClick.AddListener(()=>{
            // The price comes from the buy button's label. int.Parse throws an exception if the
            // label is not an integer.
            int p=int.Parse(b.transform.GetChild(0).GetComponent<Text>().text);
            if(PlayerPrefs.GetInt("coin")>=p){
                PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-p);
                // Buying also selects the trail, so the tick on the old selection is hidden first.
                tick[PlayerPrefs.GetInt("trail")].SetActive(false);
                PlayerPrefs.SetInt("haveTrail"+a,1);
                PlayerPrefs.SetInt("trail",a);
                use[a].gameObject.SetActive(true);
                buy[a].gameObject.SetActive(false);
                tick[a].SetActive(true);
            }else{
                // Not enough coins starts the coin-count pulse.
                coinState=1;
            }
        });
    }
    private void AddListenerUse(Button b, int a){
        b.onClick.AddListener(()=>{
            tick[PlayerPrefs.GetInt("trail")].SetActive(false);
            PlayerPrefs.SetInt("trail",a);
            tick[a].SetActive(true);
        });
    }
}
