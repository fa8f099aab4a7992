/*
 * Runs a shop screen for four rooms and keeps all of its state in PlayerPrefs. "UnlockRoom" holds
 * the 1-based selected room, "clickNRoom" marks room N as bought, "ClickCountRoomN" flags the room
 * whose buy dialog is open, and "TotalCoinsGet" is the coin balance. A tap on a room goes to
 * roompurchaseClick, which highlights the button and, after a short delay, either opens the buy
 * dialog through messageForroom or moves the selection through whitebackground. The dialog's OK,
 * No and Yes buttons each close it after 0.5 s and clear every ClickCountRoom flag; only Yes first
 * runs coin, which charges for the flagged room, marks it bought and selects it.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class ShopRoomScript : MonoBehaviour {
    /// <summary>
    /// shopMenu is the prefab spawned when leaving this screen; backBtn is animated and highlighted
    /// on the way out.
    /// </summary>
    public GameObject shopMenu, backBtn;
    
    public Text coinText;
    /// <summary>
    /// Room buttons in order, index 0 to 3 for rooms 1 to 4; each button's first child holds the
    /// Text label that is set to UNLOCKED once the room is bought.
    /// </summary>
    public Button[] room;
    
    /// <summary>
    /// Buy dialog parts: Warning and buytxt are shown for every message, yesbtn and nobtn only when
    /// the balance covers the price, and okbtn only when it does not.
    /// </summary>
    public GameObject Warning,buytxt,okbtn,yesbtn,nobtn;
    public Text buytext;
    /// <summary>
    /// Material put on a tapped button as feedback and set back to null when that button's
    /// coroutine finishes.
    /// </summary>
    public Material btnHighLt;
    /// <summary>
    /// Selection markers parallel to room; the marker at the selected room's index is the one made
    /// active.
    /// </summary>
    public GameObject[] roomBg;
    
    
    private void OnEnable()
    {
        // UnlockRoom is used as a 1-based index, so the stored value must be 1 to 4 for these
        // accesses; the selected room's marker is shown and its button disabled so it can't be
        // picked again.
        int n = PlayerPrefs.GetInt("UnlockRoom");
        roomBg[n-1].SetActive(true);
        room[n - 1].interactable = false;
        
        // A clickNRoom value above zero means room N was bought, so its label is changed each time
        // the screen is enabled.
        for (int i=0;i<4;i++)
        {
            if (PlayerPrefs.GetInt("click" + (i + 1) + "Room") > 0)
            {
                room[i].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED ";
            
            }
        }
    }

    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // The balance is reread from PlayerPrefs every frame, so the label follows whatever coin
        // writes without any further call.
        coinText.text = "" + (PlayerPrefs.GetInt("TotalCoinsGet"));
    }

    public void backClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backBtn.animation.Play("BackbtnAnim");
        backBtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(wait());
    }

    /// <summary>
    /// Waits 0.3 s so the back animation can play, then spawns a new shop menu and destroys this
    /// screen by name; that name matches an instantiated clone, so the screen is expected to be a
    /// spawned copy of a prefab called ShopRoomCanvas.
    /// </summary>
    IEnumerator wait()
    {
       
       yield return new WaitForSeconds(0.3f);
        Instantiate(shopMenu);
       Destroy(GameObject.Find("ShopRoomCanvas(Clone)"));
    }

    /// <summary>
    /// Opens the dialog for room count after 0.5 s, then 0.2 s later clears the highlight material
    /// from all four room buttons.
    /// </summary>
    IEnumerator WaitForBuyMessage(int count)
    {
            yield return new WaitForSeconds(0.5f);
            messageForroom(count);
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 4; i++)
            {
                room[i].GetComponent<Image>().material = null;
            }
    }
    /// <summary>
    /// Same timing as WaitForBuyMessage but applies the selection; because of the 0.5 s delay, the
    /// UnlockRoom write that roompurchaseClick makes after starting this coroutine is already
    /// stored when whitebackground reads it.
    /// </summary>
    IEnumerator WaitForSelect(int count)
    {
            yield return new WaitForSeconds(0.5f);
            whitebackground(count);
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 4; i++)
            {
                room[i].GetComponent<Image>().material = null;
            }
    }
    /// <summary>
    /// Handler for room button count, 1 to 4; any other value only plays the click sound. Room 1
    /// needs no purchase and is always selected. For rooms 2 to 4, a zero clickNRoom means not yet
    /// bought, so the dialog is scheduled and ClickCountRoomN is set to tell coin which room Yes
    /// pays for; otherwise UnlockRoom becomes count and the selection moves.
    /// </summary>
    public void roompurchaseClick(int count)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        switch(count)
        {
            case 1:
                room[0].GetComponent<Image>().material = btnHighLt;
                room[0].animation.Play("shopanimation");
                StartCoroutine(WaitForSelect(count));
                       if (PlayerPrefs.GetInt("UnlockRoom") != 1)
                           PlayerPrefs.SetInt("UnlockRoom", 1);
                
                break;

            case 2:
                room[1].GetComponent<Image>().material = btnHighLt;
                room[1].animation.Play("shopanimation");
                if (PlayerPrefs.GetInt("click2Room") == 0)
                {
                    StartCoroutine(WaitForBuyMessage(count));
                    PlayerPrefs.SetInt("ClickCountRoom" + count, 1);
                }
                else
                {
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockRoom", 2);
                }
                break;

            case 3:
                room[2].GetComponent<Image>().material = btnHighLt;
                room[2].animation.Play("shopanimation");
                if (PlayerPrefs.GetInt("click3Room") == 0)
                {
                    StartCoroutine(WaitForBuyMessage(count));
                     PlayerPrefs.SetInt("ClickCountRoom" + count, 1);
                }
                
                else
                {
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockRoom", 3);
                }
               break;
            case 4:
                room[3].GetComponent<Image>().material = btnHighLt;
                room[3].animation.Play("shopanimation");
                if (PlayerPrefs.GetInt("click4Room") == 0)
                {
                    StartCoroutine(WaitForBuyMessage(count));
                     PlayerPrefs.SetInt("ClickCountRoom" + count, 1);
                }
                else
                {
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockRoom", 4);
                }
               break;
            
        }
    }

    /// <summary>
    /// Fills the dialog for room i by comparing the balance to the price: 1000, 2000 and 3000 coins
    /// for rooms 2, 3 and 4. For example, with 1500 coins room 2 gets Yes and No, while room 3 gets
    /// the insufficient message with only OK. For room 1 just the panel and text are shown.
    /// </summary>
    void messageForroom(int i)
    {
        Warning.SetActive(true);
        buytxt.SetActive(true);
        switch(i)
        {
            case 1:
                break;

            case 2:
                if (PlayerPrefs.GetInt("TotalCoinsGet") >= 1000)
                {
                    yesbtn.SetActive(true);
                    nobtn.SetActive(true);
                    buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ?";
                }
                else
                {
                    okbtn.SetActive(true);
                    yesbtn.SetActive(false);
                    nobtn.SetActive(false);
                    buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("TotalCoinsGet") >= 2000)
                {
                    yesbtn.SetActive(true);
                    nobtn.SetActive(true);
                    buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ?";
                }
                else
                {
                    okbtn.SetActive(true);
                    yesbtn.SetActive(false);
                    nobtn.SetActive(false);
                    buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
                }
                break;

            case 4:
                if (PlayerPrefs.GetInt("TotalCoinsGet") >= 3000)
                {
                    yesbtn.SetActive(true);
                    nobtn.SetActive(true);
                    buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ?";
                }
                else
                {
                    okbtn.SetActive(true);
                    yesbtn.SetActive(false);
                    nobtn.SetActive(false);
                    buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
                }
                break;

        }
    }
    /// <summary>
    /// Moves the visible selection to room i only when UnlockRoom already equals i: every marker is
    /// hidden and every button enabled, then room i's marker is shown and its button disabled. When
    /// the stored value differs, nothing changes.
    /// </summary>
    void whitebackground(int i)
    {
        switch (i)
        {
            case 1:
                if (PlayerPrefs.GetInt("UnlockRoom") == 1)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        roomBg[k].SetActive(false);
                        room[k].interactable = true;

                    }
                    roomBg[0].SetActive(true);
                    room[0].interactable = false;
                }
                break;

            case 2:
                if (PlayerPrefs.GetInt("UnlockRoom") == 2)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        roomBg[k].SetActive(false);
                        room[k].interactable = true;

                    }
                    roomBg[1].SetActive(true);
                    room[1].interactable = false;
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("UnlockRoom") == 3)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        roomBg[k].SetActive(false);
                        room[k].interactable = true;

                    }
                    roomBg[2].SetActive(true);
                    room[2].interactable = false;
                }
                break;

            case 4:
                if (PlayerPrefs.GetInt("UnlockRoom") == 4)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        roomBg[k].SetActive(false);
                        room[k].interactable = true;

                    }
                    roomBg[3].SetActive(true);
                    room[3].interactable = false;
                }
                break;


        }

    }

    /// <summary>
    /// OK, No and Yes share one pattern: sound, button animation and highlight, then a 0.5 s
    /// coroutine that removes the highlight and hides the dialog.
    /// </summary>
    public void OnOkClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        okbtn.GetComponent<Animation>().animation.Play("btnClikAnim");
        okbtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitForOkClick());
    }
    IEnumerator WaitForOkClick()
    {
        yield return new WaitForSeconds(0.5f);
        okbtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        // Clears ClickCountRoom1 through ClickCountRoom5, so the closed dialog leaves no pending
        // purchase for a later Yes to charge.
        for (int i = 1; i < 6; i++)
            PlayerPrefs.SetInt("ClickCountRoom" + i, 0);
    }
    public void OnNoClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        nobtn.GetComponent<Animation>().animation.Play("btnClikAnim");
        nobtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitforNoClick());

        

    }
    IEnumerator WaitforNoClick()
    {
        yield return new WaitForSeconds(0.5f);
        nobtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        for (int i = 1; i < 6; i++)
            PlayerPrefs.SetInt("ClickCountRoom" + i, 0);
    }
    /// <summary>
    /// Yes plays the sliding sound, and its coroutine is the only path into coin.
    /// </summary>
    public void OnYesClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
        yesbtn.GetComponent<Animation>().animation.Play("btnClikAnim");
        yesbtn.GetComponent<Image>().material = btnHighLt;
        StartCoroutine(WaitForYesClik());

       

    }
    IEnumerator WaitForYesClik()
    {
        yield return new WaitForSeconds(0.5f);
        yesbtn.GetComponent<Image>().material = null;
        Warning.SetActive(false);
        okbtn.SetActive(false);
        buytxt.SetActive(false);
        buytext.text = "";
        // coin decides what to charge from the ClickCountRoom flags, so it has to run before the
        // loop below clears them.
        coin();
        for (int i = 1; i < 6; i++)
            PlayerPrefs.SetInt("ClickCountRoom" + i, 0);


    }
    /// <summary>
    /// Completes the purchase for every room whose ClickCountRoom flag is set: subtracts its price
    /// from TotalCoinsGet, stores and shows the new balance, writes clickNRoom as N so the room
    /// counts as bought, and makes it the selected room. Example: room 4 flagged with 3200 coins
    /// leaves 200, and click4Room and UnlockRoom both become 4. The balance is not checked here;
    /// Yes appears only after messageForroom found enough coins. The room 1 branch writes the
    /// balance back unchanged.
    /// </summary>
    void coin()
    {
         if (PlayerPrefs.GetInt("ClickCountRoom" + 1) > 0)
        {
            int coin = PlayerPrefs.GetInt("TotalCoinsGet");
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click1Room", 1);
            for (int a = 0; a < 4; a++)
            {
                roomBg[a].SetActive(false);
                room[a].interactable = true;
            }
            roomBg[0].SetActive(true);
            room[0].interactable = false;
            PlayerPrefs.SetInt("UnlockRoom", 1);

        }

        if (PlayerPrefs.GetInt("ClickCountRoom" + 2) > 0)
        {
            room[1].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
            int coin = PlayerPrefs.GetInt("TotalCoinsGet") - 1000;
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click2Room", 2);
            for (int a = 0; a < 4; a++)
            {
                roomBg[a].SetActive(false);
                room[a].interactable = true;
            }
            roomBg[1].SetActive(true);
            room[1].interactable = false;
            PlayerPrefs.SetInt("UnlockRoom", 2);

        }
        if (PlayerPrefs.GetInt("ClickCountRoom" + 3) > 0)
        {
            room[2].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
            int coin = PlayerPrefs.GetInt("TotalCoinsGet") - 2000;
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click3Room", 3);
            for (int a = 0; a < 4; a++)
            {
                roomBg[a].SetActive(false);
                room[a].interactable = true;
            }
            roomBg[2].SetActive(true);
            room[2].interactable = false;
            PlayerPrefs.SetInt("UnlockRoom", 3);
        }
        if (PlayerPrefs.GetInt("ClickCountRoom" + 4) > 0)
        {
            room[3].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
            int coin = PlayerPrefs.GetInt("TotalCoinsGet") - 3000;
            coinText.text = "" + coin;
            PlayerPrefs.SetInt("TotalCoinsGet", coin);
            PlayerPrefs.SetInt("click4Room", 4);
            for (int a = 0; a < 4; a++)
            {
                roomBg[a].SetActive(false);
                room[a].interactable = true;
            }
            roomBg[3].SetActive(true);
            room[3].interactable = false;
            PlayerPrefs.SetInt("UnlockRoom", 4);
        }
    }














}
