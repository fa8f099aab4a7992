/*
 * Drives the coin shop screen. It copies the saved "TotalCoinsGet" total into a label every frame.
 * A tapped pack is highlighted and animated, and after a short delay the script opens either a
 * confirmation panel or a no-connection message. The tap stores buyIndex, which the later Yes
 * handler reads, so CoinpurchaseClick has to run before OnBuyClick for the right purchase to fire.
 * Confirming either plays a rewarded video or calls one of the InApp purchase methods, and Back
 * spawns the shop menu and destroys this canvas's clone by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ShopCoinsScript : MonoBehaviour
{

    public GameObject shopMenu;
    public GameObject backBtn;
    public Material btnHighLt;
    public Image backImg;

    public GameObject Coins100;
  
    public GameObject Coins5000;

    
    public GameObject Coins25000;


    public GameObject Coins60000;
    
    public Text coinText;
    public GameObject Warning;
    public GameObject buytxt;
    public GameObject yesbtn;
    public GameObject nobtn;
    public Text buytext;
    public Image Yesbtn;
    public Image Nobtn;
    public GameObject Ads;
    /// <summary>
    /// Set by the last pack tap: 0, 1 and 2 select the three InApp coin packs, and 4 (any value
    /// above 3) selects the rewarded video.
    /// </summary>
    int buyIndex;
    public GameObject NoInternetmsg;
    public InAppPurchase InApp;
    public UnityAdsRewardedButton UnityRew;

    void Start()
    {
        
    }

    void Update()
    {
        // Reading PlayerPrefs every frame means a coin total changed anywhere else shows up here
        // without this script being notified.
        coinText.text = "" + PlayerPrefs.GetInt("TotalCoinsGet");
    }

    public void backClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backImg.material = btnHighLt;
        backBtn.animation.Play("BackbtnAnim");
        StartCoroutine(wait());
    }
    /// <summary>
    /// The 0.3 s delay lets the back-button animation play before the menu is spawned. The Find
    /// matches the clone by its exact name, so this canvas must have been instantiated from a
    /// prefab named ShopCoinsCanvas.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(shopMenu);
        Destroy(GameObject.Find("ShopCoinsCanvas(Clone)"));
    }

    /// <summary>
    /// Waits 0.5 s for the pack animation and then shows the panel or the offline message. After
    /// another 0.2 s it clears the highlight on all four packs, whichever one was tapped.
    /// </summary>
    IEnumerator WaitForBuyMessage(int count)
    {
        yield return new WaitForSeconds(0.5f);
        // Only the reachability flag is checked, and it reports whether a network route exists,
        // not whether a store or ad server answers.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            messageForcoin(count);
        }
        else
        {
            Instantiate(NoInternetmsg);
        }
        yield return new WaitForSeconds(0.2f);
        Coins100.GetComponent<Image>().material = null;
        Coins5000.GetComponent<Image>().material = null;
        Coins25000.GetComponent<Image>().material = null;
        Coins60000.GetComponent<Image>().material = null;
    }

    /// <summary>
    /// count is the pack number 1..4, and any other value does nothing. Each branch acts only while
    /// its "clickNCoin" key is 0, so a nonzero value makes that pack silently ignore taps.
    /// </summary>
    public void CoinpurchaseClick(int count)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();

        if (count == 1)
        {
            if (PlayerPrefs.GetInt("click1Coin") == 0)
            {
                // Example: tapping the first pack (count 1) stores 4, which WaitForBuyClick sends
                // to the rewarded video instead of a store purchase.
                buyIndex = 4;
                Coins100.GetComponent<Image>().material = btnHighLt;
                Coins100.animation.Play("shopanimation");
                StartCoroutine(WaitForBuyMessage(count));
            }
        }
        else if (count == 2)
        {
            if (PlayerPrefs.GetInt("click2Coin") == 0)
            {
                buyIndex = 0;
                Coins5000.GetComponent<Image>().material = btnHighLt;
                Coins5000.animation.Play("shopanimation");
                StartCoroutine(WaitForBuyMessage(count));
            }
        }
        else if (count == 3)
        {
            if (PlayerPrefs.GetInt("click3Coin") == 0)
            {
                buyIndex = 1;
                Coins25000.GetComponent<Image>().material = btnHighLt;
                Coins25000.animation.Play("shopanimation");
                StartCoroutine(WaitForBuyMessage(count));
            }
        }
        else if (count == 4)
        {
            if (PlayerPrefs.GetInt("click4Coin") == 0)
            {
                buyIndex = 2;
                Coins60000.GetComponent<Image>().material = btnHighLt;
                Coins60000.animation.Play("shopanimation");
                StartCoroutine(WaitForBuyMessage(count));
            }
        }
        
    }
    /// <summary>
    /// Opens the confirmation panel and sets its text from the pack number. For a number outside
    /// 1..4 the panel still opens, with whatever text it already had.
    /// </summary>
    void messageForcoin(int i)
    {
        Warning.SetActive(true);
        yesbtn.SetActive(true);
        nobtn.SetActive(true);
        buytxt.SetActive(true);

        if (i == 1)
        {
            buytext.text = "Watch video and get 100 coins for FREE";
        }
        else if (i == 2)
        {
            buytext.text = "BUY A PACK OF 5000 COINS FOR 0.99$?";
        }
        else if (i == 3)
        {
            buytext.text = "BUY A PACK OF 25000 COINS FOR 1.99$?";
        }
        else if (i == 4)
        {
            buytext.text = "BUY A PACK OF 60000 COINS FOR 2.99$?";
        }
    }


    public void OnNoClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        nobtn.GetComponent<Animation>().animation.Play("btnClikAnim");
        Nobtn.material = btnHighLt;
        StartCoroutine(WaitForNoClick());
    }
    /// <summary>
    /// Hides the panel 0.5 s after the No tap and leaves buyIndex unchanged for the next tap to
    /// overwrite.
    /// </summary>
    IEnumerator WaitForNoClick()
    {
        yield return new WaitForSeconds(0.5f);
        Nobtn.material = null;
        Warning.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = string.Empty;
    }

    public void OnBuyClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
        yesbtn.GetComponent<Animation>().animation.Play("btnClikAnim");
        Yesbtn.material = btnHighLt;
        StartCoroutine(WaitForBuyClick());

    }
    /// <summary>
    /// Closes the panel first and then dispatches on buyIndex. Values above 3 show the rewarded
    /// video, 0..2 call the matching InApp method, and 3 matches no case and does nothing.
    /// </summary>
    IEnumerator WaitForBuyClick()
    {
        yield return new WaitForSeconds(0.5f);
        Yesbtn.material = null;
        Warning.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = string.Empty;
        if (buyIndex > 3)
        {
            UnityRew.GetComponent<UnityAdsRewardedButton>().ShowVideo();
        }
        else
        {


            switch (buyIndex)
            {
                case 0:
                    print("Buy5000");
                    InApp.Buy5000Coins();
                    break;
                case 1:
                    print("Buy25000");
                    InApp.Buy25000Coins();
                    break;
                case 2:
                    print("Buy60000");
                    InApp.Buy60000Coins();
                    break;
            }
        }
    }

}
