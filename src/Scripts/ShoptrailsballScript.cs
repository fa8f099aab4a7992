/*
 * Runs a shop screen for three ball trails in the same way as the room shop, but with its own
 * PlayerPrefs keys. "UnlockTrail" is the 1-based selected trail, "clickNTrail" marks trail N as
 * bought, and "ClickCountTrailN" flags the trail whose buy dialog is open; the coin balance
 * "TotalCoinsGet" is shared. trailpurchaseClick either schedules the dialog through
 * messageFortrail or schedules a selection change through whitebackground. The dialog's OK, No and
 * Yes buttons close it after 0.5 s and clear the trail flags, and Yes first calls coin to charge
 * for the flagged trail and select it.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class ShoptrailsballScript : MonoBehaviour {
    public GameObject shopMenu, backBtn;
   
    public Text coinText;
    
    public Material btnHighLt;

    /// <summary>
    /// Trail buttons, index 0 to 2 for trails 1 to 3; TrailBg holds the matching selection markers
    /// at the same indices.
    /// </summary>
    public Button[] trailButton;
    /// <summary>
    /// Dialog parts: Yes and No are shown when the balance covers the price, and OK alone when it
    /// does not.
    /// </summary>
    public GameObject Warning, buytxt, okbtn, yesbtn, nobtn;
    public Text buytext;
    public GameObject[] TrailBg;
    private void OnEnable()
    {
        // UnlockTrail is used as a 1-based index, so it must hold 1 to 3 here; the selected
        // trail's marker is shown and its button disabled.
        int n = PlayerPrefs.GetInt("UnlockTrail");
        TrailBg[n - 1].SetActive(true);
        trailButton[n - 1].interactable = false;
      
        
        // Only trails 2 and 3 are checked because trail 1 is never bought; a nonzero clickNTrail
        // marks the trail as bought and relabels its button.
        if (PlayerPrefs.GetInt("click2Trail") > 0)
        {
            trailButton[1].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";

        }
        if (PlayerPrefs.GetInt("click3Trail") > 0)
        {
            trailButton[2].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";

        }

    }
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Rereads the balance every frame, so changes made by coin show up without any extra call.
        coinText.text = "" + (PlayerPrefs.GetInt("TotalCoinsGet"));
    }

    public void backClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backBtn.GetComponent<Image>().material = btnHighLt;
        backBtn.animation.Play("BackbtnAnim");
        StartCoroutine(wait());
    }

    /// <summary>
    /// After 0.3 s spawns the shop menu and destroys this screen by its clone name, so the screen
    /// is expected to be an instantiated copy of a prefab named ShopBallTrailsCanvas.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(shopMenu);
        Destroy(GameObject.Find("ShopBallTrailsCanvas(Clone)"));
    }

    /// <summary>
    /// Shows the dialog after 0.5 s and removes the highlight from all three trail buttons 0.2 s
    /// later.
    /// </summary>
    IEnumerator WaitForBuyMessage(int count)
    {
            yield return new WaitForSeconds(0.5f);
            messageFortrail(count);
            yield return new WaitForSeconds(0.2f);

            for (int i = 0; i < 3; i++)
            {
                trailButton[i].GetComponent<Image>().material = null;
            }
        
    }
   /// <summary>
   /// Applies the selection after 0.5 s; the delay lets the UnlockTrail write that
   /// trailpurchaseClick makes after StartCoroutine land before whitebackground checks it.
   /// </summary>
   IEnumerator WaitForSelect(int count)
   {
            yield return new WaitForSeconds(0.5f);
            whitebackground(count);
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 3; i++)
            {
                trailButton[i].GetComponent<Image>().material = null;
            }
   }
   
   
    /// <summary>
    /// Handler for trail button count, 1 to 3. Both branches for trail 1 highlight it and schedule
    /// a selection; the second also stores 1 as UnlockTrail. For trails 2 and 3, a zero clickNTrail
    /// schedules the dialog and sets ClickCountTrailN so coin knows what to charge; otherwise the
    /// trail becomes the selected one.
    /// </summary>
    public void trailpurchaseClick(int count)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        switch (count)
        {
            case 1:
                if (PlayerPrefs.GetInt("UnlockTrail") == 1)
                {
                    trailButton[0].GetComponent<Image>().material = btnHighLt;
                    trailButton[0].animation.Play("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                }
                else
                {
                    trailButton[0].GetComponent<Image>().material = btnHighLt;
                    trailButton[0].animation.Play("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockTrail", 1);
                }
                break;

            case 2:
                if (PlayerPrefs.GetInt("click2Trail") == 0)
                {
                    trailButton[1].GetComponent<Image>().material = btnHighLt;
                    trailButton[1].animation.Play("shopanimation");
                    StartCoroutine(WaitForBuyMessage(count));
                    PlayerPrefs.SetInt("ClickCountTrail" + count, 1);
                    

                }
                
                else
                {
                    trailButton[1].GetComponent<Image>().material = btnHighLt;
                    trailButton[1].animation.Play("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockTrail", 2);

                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("click3Trail") == 0)
                {
                    trailButton[2].GetComponent<Image>().material = btnHighLt;
                    trailButton[2].animation.Play("shopanimation");
                    StartCoroutine(WaitForBuyMessage(count));
                    PlayerPrefs.SetInt("ClickCountTrail" + count, 1);
                    

                }
                
                else
                {
                    trailButton[2].GetComponent<Image>().material = btnHighLt;
                    trailButton[2].animation.Play("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockTrail", 3);

                }
                break;
        }
    }

    /// <summary>
    /// Both paid trails cost 1500 coins. With 1500 or more the dialog asks for confirmation with
    /// Yes and No; below that it shows the insufficient message with only OK. The panel and text
    /// are activated inside each branch, so case 1 shows nothing.
    /// </summary>
    void messageFortrail(int i)
    {
        switch (i)
        {
            case 1:
                break;

            case 2:
                if (PlayerPrefs.GetInt("TotalCoinsGet") >= 1500)
                {
                    Warning.SetActive(true);
                    yesbtn.SetActive(true);
                    nobtn.SetActive(true);
                    buytxt.SetActive(true);
                    buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1500 COINS ?";
                }
                else
                {
                    Warning.SetActive(true);
                    okbtn.SetActive(true);
                    yesbtn.SetActive(false);
                    nobtn.SetActive(false);
                    buytxt.SetActive(true);
                    buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("TotalCoinsGet") >= 1500)
                {
                    Warning.SetActive(true);
                    yesbtn.SetActive(true);
                    nobtn.SetActive(true);
                    buytxt.SetActive(true);
                    buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1500 COINS ?";
                }
                else
                {
                    Warning.SetActive(true);
                    okbtn.SetActive(true);
                    yesbtn.SetActive(false);
                    nobtn.SetActive(false);
                    buytxt.SetActive(true);
                    buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
                }
                break;


        }
    }
    /// <summary>
    /// Moves the selection to trail i only when UnlockTrail already equals i: hides all three
    /// markers and enables all buttons, then shows trail i's marker and disables its button.
    /// </summary>
    void whitebackground(int i)
     {
        switch (i)
        {
            case 1:
                if (PlayerPrefs.GetInt("UnlockTrail") == 1)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        TrailBg[k].SetActive(false);
                        trailButton[k].interactable = true;

                    }
                    TrailBg[0].SetActive(true);
                    trailButton[0].interactable = false;
                }
                break;

            case 2:
                if (PlayerPrefs.GetInt("UnlockTrail") == 2)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        TrailBg[k].SetActive(false);
                        trailButton[k].interactable = true;

                    }
                    TrailBg[1].SetActive(true);
                    trailButton[1].interactable = false;
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("UnlockTrail") == 3)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        TrailBg[k].SetActive(false);
                        trailButton[k].interactable = true;

                    }
                    TrailBg[2].SetActive(true);
                    trailButton[2].interactable = false;
                }
                break;


       }

     }
    /// <summary>
    /// OK, No and Yes each give click feedback and then close the dialog after 0.5 s through their
    /// coroutines.
    /// </summary>
    public void OnOkClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        okbtn.animation.Play("btnClikAnim");
        okbtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitForOkClik());

    }
    IEnumerator WaitForOkClik()
    {
        yield return new WaitForSeconds(0.5f);
        okbtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        // Clears ClickCountTrail1 to ClickCountTrail3, so no purchase stays pending after the
        // dialog closes.
        for (int i = 1; i < 4; i++)
            PlayerPrefs.SetInt("ClickCountTrail" + i, 0);
    }
    public void OnNoClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        nobtn.animation.Play("btnClikAnim");
        nobtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitForNoClik());
    }
    IEnumerator WaitForNoClik()
    {
        yield return new WaitForSeconds(0.5f);
        nobtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        for (int i = 1; i < 4; i++)
            PlayerPrefs.SetInt("ClickCountTrail" + i, 0);


    }
    /// <summary>
    /// Only Yes leads to coin; it plays the sliding sound instead of the click.
    /// </summary>
    public void OnYesClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
        yesbtn.animation.Play("btnClikAnim");
        yesbtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitForYesClick());
    }

    IEnumerator WaitForYesClick()
    {
        yield return new WaitForSeconds(0.5f);
        yesbtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        // coin reads the ClickCountTrail flags, so it has to run before the loop below clears
        // them.
        coin();
        for (int i = 1; i < 4; i++)
            PlayerPrefs.SetInt("ClickCountTrail" + i, 0);
    }
    /// <summary>
    /// Charges for each flagged trail and makes it the selected one. Each branch also requires
    /// clickNTrail below N and then sets clickNTrail to N, so a trail already bought is not charged
    /// again. Example: trail 3 flagged with 2000 coins leaves 500, and click3Trail and UnlockTrail
    /// both become 3. The balance is not checked here; Yes appears only after messageFortrail found
    /// at least 1500.
    /// </summary>
    void coin()
    {
        // For trail 1 the balance is read and written back unchanged, and only the bought flag and
        // the selection are updated.
        if (PlayerPrefs.GetInt("ClickCountTrail" + 1) > 0 && PlayerPrefs.GetInt("click1Trail") < 1)
        {
            int coin = PlayerPrefs.GetInt("TotalCoinsGet");
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click1Trail", 1);
            
            for (int a = 0; a < 3; a++)
            {
                TrailBg[a].SetActive(false);
                trailButton[a].interactable = true;
            }
            TrailBg[0].SetActive(true);
            trailButton[0].interactable = false;
            PlayerPrefs.SetInt("UnlockTrail", 1);
        }

        if (PlayerPrefs.GetInt("ClickCountTrail" + 2) > 0 && PlayerPrefs.GetInt("click2Trail") < 2)
        {
            trailButton[1].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
            int coin = PlayerPrefs.GetInt("TotalCoinsGet") - 1500;
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click2Trail", 2);
            for (int a = 0; a < 3; a++)
            {
                TrailBg[a].SetActive(false);
                trailButton[a].interactable = true;
            }
            TrailBg[1].SetActive(true);
            trailButton[1].interactable = false;
            PlayerPrefs.SetInt("UnlockTrail", 2);
        }
        if (PlayerPrefs.GetInt("ClickCountTrail" + 3) > 0 && PlayerPrefs.GetInt("click3Trail") < 3)
        {
            trailButton[2].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
            int coin = PlayerPrefs.GetInt("TotalCoinsGet") - 1500;
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click3Trail", 3);
            for (int a = 0; a < 3; a++)
            {
                TrailBg[a].SetActive(false);
                trailButton[a].interactable = true;
            }
            TrailBg[2].SetActive(true);
            trailButton[2].interactable = false;
            PlayerPrefs.SetInt("UnlockTrail", 3);
        }
    }
    
    
}
