using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Skin shop. Skin i is owned when pref "have"+i is 1. Pref "skin" holds the equipped index, which
/// reads 0 when unset.
/// </summary>
public class skins : MonoBehaviour
{
    public Button back;
    public Text CoinText;
    /// <summary>
    /// 0 is idle, 1 is growing, 2 is shrinking.
    /// </summary>
    private int coinState;//the coin text has a smooth animation when the player doesn't have enough coins to buy a skin
    public Color coin1, coin2;//this ar used  for the egde animation of the coin text
    public List<Button> skinBuyButtons;//wich will turn nto skinEquipButtons, associated with the active skins
    public List<Button> skinEquipButtons;//the skin that is use. used to see wich skins have a price bought by the player
    public List<Image> skinImages;//the displayed skins
    void Start()
    {
        // The buy and equip lists must be index-aligned and at least as long as each other.
        for (int i = 0; i < skinBuyButtons.Count; i++)
        {
            if (PlayerPrefs.GetInt("have" + i) == 1)
            {
                skinBuyButtons[i].gameObject.SetActive(false);
                skinEquipButtons[i].gameObject.SetActive(true);
            }
        }
        skinImages[PlayerPrefs.GetInt("skin")].gameObject.SetActive(true);

        back.onClick.AddListener(()=> { SceneManager.LoadScene("shop"); });
        for (int i=0; i < skinEquipButtons.Count;i++) AddListener(skinEquipButtons[i],i);
        // Needs at least 12 buy buttons. Skin 0 is always marked owned by the main menu, so its
        // buy button starts hidden.
        skinBuyButtons[0].onClick.AddListener(()=> { buy(0, 10); });
        skinBuyButtons[1].onClick.AddListener(()=> { buy(1, 50); });
        skinBuyButtons[2].onClick.AddListener(()=> { buy(2, 50); });
        skinBuyButtons[3].onClick.AddListener(()=> { buy(3, 100); });
        skinBuyButtons[4].onClick.AddListener(()=> { buy(4, 200); });
        skinBuyButtons[5].onClick.AddListener(()=> { buy(5, 300); });
        skinBuyButtons[6].onClick.AddListener(()=> { buy(6, 400); });
        skinBuyButtons[7].onClick.AddListener(()=> { buy(7, 500); });
        skinBuyButtons[8].onClick.AddListener(()=> { buy(8, 500); });
        skinBuyButtons[9].onClick.AddListener(()=> { buy(9, 500); });
        skinBuyButtons[10].onClick.AddListener(()=> { buy(10, 1000); });
        skinBuyButtons[11].onClick.AddListener(()=> { buy(11, 1000); });
        CoinText.text = PlayerPrefs.GetInt("coin").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Starting at size 40, the text climbs in steps of 4 to 72, then shrinks back to 40 and
        // stops.
        if (coinState == 1) CoinText.fontSize += 4;
        else if(coinState == 2) CoinText.fontSize -= 4;
        if (CoinText.fontSize >= 70) coinState = 2;
        if (CoinText.fontSize <= 40) coinState = 0;
        // Color.Lerp clamps t, so the colour reaches coin2 at size 55 and stays there up to 70.
        CoinText.color = Color.Lerp(coin1, coin2, (CoinText.fontSize-40)/15f);

        if (Input.GetKey(KeyCode.Escape)) SceneManager.LoadScene("shop");
    }
    /// <summary>
    /// Buying also equips the skin. When coins are short nothing is charged; only the coin text
    /// pulses.
    /// </summary>
    void buy(int idx, int price)
    {
        //bought by the player, so the indicated skin is set
        if (PlayerPrefs.GetInt("coin") >= price)
        {
            PlayerPrefs.SetInt("have" + idx, 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - price);
            CoinText.text = PlayerPrefs.GetInt("coin").ToString();
            // The previously equipped image is hidden before the new one is shown, so only one
            // stays visible.
            skinImages[PlayerPrefs.GetInt("skin")].gameObject.SetActive(false);
            skinImages[idx].gameObject.SetActive(true);
            skinBuyButtons[idx].gameObject.SetActive(false);
            skinEquipButtons[idx].gameObject.SetActive(true);
            PlayerPrefs.SetInt("skin",idx);
        }
        else coinState = 1;
    }
    void AddListener(Button b,int a)//simple optimisation
    {
        b.onClick.AddListener(()=> {
            //disables the skin used, set it the current skin and enables it
            skinImages[PlayerPrefs.GetInt("skin")].gameObject.SetActive(false);
            PlayerPrefs.SetInt("skin", a);
            skinImages[a].gameObject.SetActive(true);
        });
    }
}
