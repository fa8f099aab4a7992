/*
 * Runs a shop screen for three power-ball items, keeping the player's choices and coins in
 * PlayerPrefs. Opening the screen marks the selected item from UnlockPower and labels bought items
 * from click2Power and click3Power. Clicking an owned item stores it in UnlockPower and refreshes
 * the visuals after a delay. Clicking an unbought item sets a pending ClickCountPower flag and
 * shows either a confirmation dialog or an insufficient-coins dialog. Yes passes to coin(), which
 * charges for and selects the pending item; Yes, No and Ok all clear the pending flags after
 * closing the dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ShopBallPowerScript : MonoBehaviour
{
	public GameObject shopMenu, backBtn;

	public Text coinText;

	public Material btnHighLt;

	public Button powerball60, powerball80, powerball100;

	public GameObject Warning, buytxt, okbtn, yesbtn, nobtn;

	public Text buytext;

    /// <summary>
    /// Background objects that mark the selected item; whitebackground and coin turn on one of them
    /// and turn the other two off.
    /// </summary>
    public GameObject powerball60bg ,powerball80bg, powerball100bg;

	private void OnEnable(){
        // An unset key reads as 0, so a first visit falls to the default case and marks the first
        // item as selected; a stored 1 lands there too.
        int count = PlayerPrefs.GetInt ("UnlockPower");
        switch(count)
        {
        case 2:
            powerball80bg.SetActive(true);
            powerball80.interactable = false; 
            break;
        case 3:
            powerball100bg.SetActive(true);
            powerball100.interactable = false;
            break;
        default:
            powerball60bg.SetActive(true);
            powerball60.interactable = false;
            break;
        }

		// Only items 2 and 3 get the label here. coin stores 2 and 3 in these keys, so any value
		// above 0 counts as bought.
		if (PlayerPrefs.GetInt ("click2Power") > 0) {
					powerball80.transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
				}
					
		if (PlayerPrefs.GetInt ("click3Power") > 0) {
						powerball100.transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
				}				

	}

	// Use this for initialization
	void Start ()
	{				
	}

	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame, so the label follows coin changes made anywhere, including the
		// deduction in coin.
		coinText.text = string.Empty + PlayerPrefs.GetInt ("TotalCoinsGet");
	}
	public void backClick()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		backBtn.GetComponent<Image> ().material = btnHighLt;
		backBtn.animation.Play ("BackbtnAnim");
		StartCoroutine (waitForBackToclick ());

	}

	/// <summary>
	/// Waits 0.3 seconds so the button animation can play, then spawns the shop menu and removes
	/// this canvas by its clone name. The lookup only finds the canvas if it was created with
	/// Instantiate and kept its default name.
	/// </summary>
	IEnumerator waitForBackToclick ()
	{
		yield return new WaitForSeconds (0.3f);
		Instantiate (shopMenu);
		UnityEngine.Object.Destroy (GameObject.Find ("ShopBallPowerCanvas(Clone)"));	
	}
	
	/// <summary>
	/// Shows the buy dialog half a second after the click. Then, 0.2 seconds later, it removes the
	/// highlight material from all three buttons, whichever one was pressed.
	/// </summary>
	IEnumerator WaitForBuyMessage (int count)
	{		
		yield return new WaitForSeconds(0.5f);
		messageForpower (count);
		yield return new WaitForSeconds (0.2f);
		powerball60.GetComponent<Image> ().material = null;
		powerball80.GetComponent<Image> ().material = null;
		powerball100.GetComponent<Image> ().material = null;
	
	}	

	/// <summary>
	/// Same timing as WaitForBuyMessage, but it refreshes the selection visuals instead of opening
	/// the dialog.
	/// </summary>
	IEnumerator WaitForSelect (int count)
	{		
		yield return new WaitForSeconds(0.5f);
		whitebackground(count);
		yield return new WaitForSeconds (0.2f);
		powerball60.GetComponent<Image> ().material = null;
		powerball80.GetComponent<Image> ().material = null;
		powerball100.GetComponent<Image> ().material = null;

	}	
	
	/// <summary>
	/// count is the item index from 1 to 3; any other value only plays the click sound.
	/// </summary>
	public void PowerpurchaseClick (int count)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();

		switch(count)
		{
		case 1 :
            if(PlayerPrefs.GetInt("click1Power")== 1)
            {
                powerball60.GetComponent<Image>().material = btnHighLt;
                powerball60.animation.Play ("shopanimation");
                StartCoroutine(WaitForSelect(count));                    
            }
            else
            {
                powerball60.GetComponent<Image>().material = btnHighLt;
                powerball60.animation.Play ("shopanimation");
                StartCoroutine(WaitForSelect(count));
                // StartCoroutine runs WaitForSelect only up to its first wait, so this write lands
                // before whitebackground checks UnlockPower half a second later.
                PlayerPrefs.SetInt("UnlockPower", 1);
            }
			break;
		case 2:

				// A zero means item 2 is not bought yet. The pending flag ClickCountPower2 marks
				// it as the item that the dialog's Yes will pay for.
				if (PlayerPrefs.GetInt ("click2Power") == 0) {
						powerball80.GetComponent<Image> ().material = btnHighLt;
						powerball80.animation.Play ("shopanimation");						
						StartCoroutine (WaitForBuyMessage (count));
						PlayerPrefs.SetInt ("ClickCountPower" + count, 1);					
				} else {
                    powerball80.GetComponent<Image>().material = btnHighLt;
                    powerball80.animation.Play ("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockPower", 2);
				}
			break;
		case 3:

				if (PlayerPrefs.GetInt ("click3Power") == 0) {
						powerball100.GetComponent<Image> ().material = btnHighLt;
						powerball100.animation.Play ("shopanimation");						
						StartCoroutine (WaitForBuyMessage (count));
					PlayerPrefs.SetInt ("ClickCountPower" + count, 1);
				} else {
                    powerball100.GetComponent<Image>().material = btnHighLt;
                    powerball100.animation.Play ("shopanimation");
                    StartCoroutine(WaitForSelect(count));
                    PlayerPrefs.SetInt("UnlockPower", 3);
				}						
			break;
		}
	}

	/// <summary>
	/// Item 1 opens no dialog. For items 2 and 3 the balance is compared with the price: 1999 coins
	/// against 2000 shows the insufficient message with only Ok, while 2000 or more offers Yes and
	/// No.
	/// </summary>
	void messageForpower (int i)
	{
		switch (i) {
						case 1:					
								break;
						case 2:
								if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 2000) {
										Enoughcoins ();
										buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ?";
								} else {		
										notEnoughcoins ();
										buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
								}
								break;
						case 3:
								if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 3000) {
										Enoughcoins ();
										buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ?";
								} else {	
										notEnoughcoins ();
										buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
								}
								break;
						}
	}
	void Enoughcoins ()
	{
		Warning.SetActive (true);
		yesbtn.SetActive (true);
		nobtn.SetActive (true);
		buytxt.SetActive (true);
	}

	void notEnoughcoins ()
	{	
		Warning.SetActive (true);
		okbtn.SetActive (true);
		yesbtn.SetActive (false);
		nobtn.SetActive (false);
		buytxt.SetActive (true);	
	}
	/// <summary>
	/// Each case acts only when UnlockPower already equals i, so the stored choice decides the
	/// visuals, not the click. The chosen item's background shows and its button is disabled so it
	/// can't be chosen again, while the other two stay clickable.
	/// </summary>
	void whitebackground(int i)
    {
        switch (i)
        {
            case 1:
                if(PlayerPrefs.GetInt("UnlockPower") ==1)
                {
                    powerball60bg.SetActive(true);
                    powerball80bg.SetActive(false);
                    powerball100bg.SetActive(false);
                    powerball60.interactable = false;
                    powerball80.interactable  = powerball100.interactable = true;
                }
            break;
            case 2:
                if(PlayerPrefs.GetInt("UnlockPower") ==2)
                {
                    powerball60bg.SetActive(false);
                    powerball80bg.SetActive(true);
                    powerball100bg.SetActive(false);
                    powerball80.interactable = false;
                    powerball60.interactable = powerball100.interactable = true;                    
                }
            break;
            case 3:
                if(PlayerPrefs.GetInt("UnlockPower") ==3)
                {
                    powerball60bg.SetActive(false);
                    powerball80bg.SetActive(false);
                    powerball100.interactable = false;
                    powerball100bg.SetActive(true);
                    powerball60.interactable = powerball80.interactable = true;
                }
            break;
        }
    }

	public void OnOkClick ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		okbtn.animation.Play ("btnClikAnim");
		okbtn.GetComponent<Image> ().material = btnHighLt;
		StartCoroutine (WaitForOkclik ());
	}
	
	/// <summary>
	/// After the 0.5-second button animation, closes the dialog and clears the pending flags
	/// ClickCountPower1 to ClickCountPower5, so no later Yes can charge for this item.
	/// </summary>
	IEnumerator WaitForOkclik ()
	{		
		yield return new WaitForSeconds (0.5f);
		okbtn.GetComponent<Image> ().material = null;
		Warning.SetActive (false);
		okbtn.SetActive (false);
		buytxt.SetActive (false);		
		buytext.text = string.Empty;
			for (int i=1; i<6; i++) {
					PlayerPrefs.SetInt ("ClickCountPower" + i, 0);
			}

	}
	
	public void OnNoClick ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		nobtn.animation.Play ("btnClikAnim");
		nobtn.GetComponent<Image> ().material = btnHighLt;
		StartCoroutine (WaitForNoClick ());
	}
	
	/// <summary>
	/// Same close-down as WaitForOkclik; declining leaves the coins and the selection untouched.
	/// </summary>
	IEnumerator WaitForNoClick ()
	{		
		yield return new WaitForSeconds (0.5f);
		nobtn.GetComponent<Image> ().material = null;
		Warning.SetActive (false);
		okbtn.SetActive (false);
		buytxt.SetActive (false);
		buytext.text = string.Empty;
			for (int i=1; i<6; i++) {
				PlayerPrefs.SetInt ("ClickCountPower" + i, 0);
			}
	}
	
	public void OnYesClick ()
	{
		// Yes plays the sliding sound instead of the usual button click.
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().SlidingSound ();
		yesbtn.animation.Play ("btnClikAnim");
		yesbtn.GetComponent<Image> ().material = btnHighLt;
		StartCoroutine (WaitForYesClick ());
	}
	
	IEnumerator WaitForYesClick ()
	{		
		yield return new WaitForSeconds (0.5f);
		yesbtn.GetComponent<Image> ().material = null;
		Warning.SetActive (false);
		okbtn.SetActive (false);
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		// coin reads the pending flags, so it has to run before the loop below clears them.
		coin ();
			for (int i=1; i<6; i++) {
				PlayerPrefs.SetInt ("ClickCountPower" + i, 0);
			}
	}


	/// <summary>
	/// Each block runs when its pending flag is set and click1Power is below the block's number. It
	/// subtracts the price, marks the item bought and makes it the selected item. Example: with
	/// 2500 coins and item 2 pending, the balance becomes 500 and click2Power becomes 2, which
	/// OnEnable later reads as bought.
	/// </summary>
	void coin ()
	{
		
		if (PlayerPrefs.GetInt ("ClickCountPower" + 1) > 0 && PlayerPrefs.GetInt ("click1Power") < 1) {										
				powerball60.transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
				int val1 = PlayerPrefs.GetInt ("TotalCoinsGet") - 1500;
				// The label is set at once rather than waiting for the next Update.
				coinText.text = string.Empty + val1;
				PlayerPrefs.SetInt ("TotalCoinsGet", val1);
				PlayerPrefs.SetInt ("click1Power", 1);
                powerball60bg.SetActive(true);
                powerball80bg.SetActive(false);
                powerball100bg.SetActive(false);
                powerball60.interactable = false;
                powerball80.interactable  = powerball100.interactable = true;
                PlayerPrefs.SetInt("UnlockPower", 1);
		}
		if (PlayerPrefs.GetInt ("ClickCountPower" + 2) > 0 && PlayerPrefs.GetInt ("click1Power") < 2) {			
				powerball80.transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
				int val2 = PlayerPrefs.GetInt ("TotalCoinsGet") - 2000;
				coinText.text = string.Empty + val2;
				PlayerPrefs.SetInt ("TotalCoinsGet", val2);					
				PlayerPrefs.SetInt ("click2Power", 2);
                powerball60bg.SetActive(false);
                powerball80bg.SetActive(true);
                powerball100bg.SetActive(false);
                powerball80.interactable = false;
                powerball60.interactable = powerball100.interactable = true;
                PlayerPrefs.SetInt("UnlockPower", 2);
		}
		if (PlayerPrefs.GetInt ("ClickCountPower" + 3) > 0 && PlayerPrefs.GetInt ("click1Power") < 3) {		
				powerball100.transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
				int val3 = PlayerPrefs.GetInt ("TotalCoinsGet") - 3000;
				coinText.text = string.Empty + val3;
				PlayerPrefs.SetInt ("TotalCoinsGet", val3);
				PlayerPrefs.SetInt ("click3Power", 3);
                powerball60bg.SetActive(false);
                powerball80bg.SetActive(false);
                powerball100.interactable = false;
                powerball100bg.SetActive(true);
                powerball60.interactable = powerball80.interactable = true;
                PlayerPrefs.SetInt("UnlockPower", 3);
				}

	}
}
