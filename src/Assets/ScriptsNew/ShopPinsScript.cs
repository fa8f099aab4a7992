/*
 * Runs the pin shop: six pin buttons, each paid pin unlocked with saved coins, and the chosen pin
 * stored as a 1-based number in "UnlockPin". All state lives in PlayerPrefs: "clickNPin" marks pin
 * N as owned, "ClickCountPin"+N flags a pending purchase, and "TotalCoinsGet" holds the balance.
 * Tapping an owned pin selects it and moves the highlight background. Tapping a locked pin raises
 * its pending flag and, after a delay, shows a confirm or insufficient-coins panel. Yes runs
 * coin(), which charges and unlocks every pending pin, while OK and No clear all pending flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopPinsScript : MonoBehaviour 
{
	public GameObject shopMenu;
	public GameObject backBtn;	
	public Image backImg;	
	public Text coinText;
	public Button[] pins;
	public GameObject Warning;
	public GameObject buytxt;
	public GameObject okbtn;
	public GameObject yesbtn;
	public GameObject nobtn;
	public Text buytext;
	public Material btnHighLt;

	public GameObject[] pinsBg;

	public Image Yesbtn;
	public Image Nobtn;
	public Image Okbtn;


	/// <summary>
	/// UnlockPin is 1-based, so when pin 3 is selected pinsBg[2] is shown and pins[2] is disabled.
	/// Only the selected background is turned on here, and the others are left as they are.
	/// </summary>
	void OnEnable ()
	{
		int p = PlayerPrefs.GetInt ("UnlockPin");
		pinsBg[p-1].SetActive(true);
		pins[p-1].interactable = false;
		// Key numbers run one ahead of array indexes. For i = 1 the key checked is click2Pin and
		// the label changed is on pins[1], the second button.
		for (int i=1; i<7; i++) {
			if(PlayerPrefs.GetInt("click"+(i+1)+"Pin")>0)

			{
				pins[i].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
			}
		}

	}

	void Start () 
	{
	
	}

	void Update () 
	{
		coinText.text = "" + PlayerPrefs.GetInt ("TotalCoinsGet");
	}

	public void backClick()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();		
		backImg.material = btnHighLt;
		backBtn.animation.Play ("BackbtnAnim");
		StartCoroutine (wait ());
	}

	/// <summary>
	/// Same 0.3 s back delay as the coin shop. The canvas clone is found by the name
	/// ShoppinsCanvas(Clone).
	/// </summary>
	IEnumerator wait ()
	{
		yield return new WaitForSeconds (0.3f);
		GameObject Shopping = (GameObject)Instantiate (shopMenu);
		Destroy (GameObject.Find ("ShoppinsCanvas(Clone)"));
	}




	/// <summary>
	/// Waits 0.5 s for the tap animation, shows the confirm or insufficient panel, and clears the
	/// highlight on all six pins 0.2 s later.
	/// </summary>
	IEnumerator WaitForBuyMessage(int count)
	{
		yield return new WaitForSeconds (0.5f);
		
		messageForpin (count);
		yield return new WaitForSeconds (0.2f);
		for (int i = 0; i < 6; i++) {
						pins [i].GetComponent<Image> ().material = null;
				}
	}

	/// <summary>
	/// Same timing as WaitForBuyMessage, but it moves the selection background instead of opening a
	/// panel.
	/// </summary>
	IEnumerator WaitForSelect(int count)
	{
		yield return new WaitForSeconds (0.5f);
		
		whitebackground (count);
		yield return new WaitForSeconds (0.2f);
		for (int i = 0; i < 6; i++) {
			pins [i].GetComponent<Image> ().material = null;
		}
	}

	/// <summary>
	/// count is the 1-based pin number. Pin 1 is selectable without buying. For pins 2 to 6, a
	/// clickNPin value of 0 starts a purchase and any nonzero value selects the pin.
	/// </summary>
	public void pinpurchaseClick(int count)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		if (count == 1)
		{
			if(PlayerPrefs.GetInt("UnlockPin")==1)
			{
				pins [0].GetComponent<Image> ().material =btnHighLt;
				pins [0].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
			}
			else{
				pins [0].GetComponent<Image> ().material =btnHighLt;
				pins [0].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				// UnlockPin is written right after WaitForSelect starts, but that coroutine waits
				// 0.5 s before calling whitebackground. That call then sees the new value and
				// moves the highlight.
				PlayerPrefs.SetInt("UnlockPin",1);
			}
		} 
		else if (count == 2)
		{
			if(PlayerPrefs.GetInt("click2Pin")==0)
			{
				pins [1].GetComponent<Image> ().material =btnHighLt;
				pins [1].animation.Play ("shopanimation");
				StartCoroutine (WaitForBuyMessage (count));
				// Marks pin 2 as pending. coin() charges for every pending pin whose click key is
				// still below 1, which is why OK and No reset all of these flags.
				PlayerPrefs.SetInt("ClickCountPin"+count,1);
			}
			else{
				pins [1].GetComponent<Image> ().material =btnHighLt;
				pins [1].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				PlayerPrefs.SetInt("UnlockPin",2);
			}
		}
		else if (count == 3)
		{
			if(PlayerPrefs.GetInt("click3Pin")==0)
			{
				pins [2].GetComponent<Image> ().material =btnHighLt;
				pins [2].animation.Play ("shopanimation");
				StartCoroutine (WaitForBuyMessage (count));
				PlayerPrefs.SetInt("ClickCountPin"+count,1);
			}
			else{
				pins [2].GetComponent<Image> ().material =btnHighLt;
				pins [2].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				PlayerPrefs.SetInt("UnlockPin",3);
			}
		}
		else if (count == 4)
		{
			if(PlayerPrefs.GetInt("click4Pin")==0)
			{
				pins [3].GetComponent<Image> ().material =btnHighLt;
				pins [3].animation.Play ("shopanimation");
				StartCoroutine (WaitForBuyMessage (count));
				PlayerPrefs.SetInt("ClickCountPin"+count,1);
			}
			else{
				pins [3].GetComponent<Image> ().material =btnHighLt;
				pins [3].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				PlayerPrefs.SetInt("UnlockPin",4);
			}
		}
		else if (count == 5)
		{
			if(PlayerPrefs.GetInt("click5Pin")==0)
			{
				pins [4].GetComponent<Image> ().material =btnHighLt;
				pins [4].animation.Play ("shopanimation");
				StartCoroutine (WaitForBuyMessage (count));
				PlayerPrefs.SetInt("ClickCountPin"+count,1);
			}
			else{
				pins [4].GetComponent<Image> ().material =btnHighLt;
				pins [4].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				PlayerPrefs.SetInt("UnlockPin",5);
			}
		}
		else if (count == 6)
		{
			if(PlayerPrefs.GetInt("click6Pin")==0)
			{
				pins [5].GetComponent<Image> ().material =btnHighLt;
				pins [5].animation.Play ("shopanimation");
				StartCoroutine (WaitForBuyMessage (count));
				PlayerPrefs.SetInt("ClickCountPin"+count,1);
			}
			else{
				pins [5].GetComponent<Image> ().material =btnHighLt;
				pins [5].animation.Play ("shopanimation");
				StartCoroutine (WaitForSelect (count));
				PlayerPrefs.SetInt("UnlockPin",6);
			}
		}
	}
	
	/// <summary>
	/// Prices rise with the pin number: 500, 1000, 2000, 3000 and 4000 coins for pins 2 to 6.
	/// Example: with 1500 coins, pin 3 gets the Yes/No prompt, while pin 4 gets only OK and the
	/// insufficient message. Pin 1 shows nothing.
	/// </summary>
	void messageForpin(int i)
	{	
		if (i == 1) {

		} else if (i == 2) {
			// The check uses >=, so a balance exactly equal to the price is enough to be offered
			// Yes.
			if(PlayerPrefs.GetInt("TotalCoinsGet")>=500)
			{
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 500 COINS ?";
			}
			else{
				// Yes and No are hidden, so OK is the only way out, and OK clears the pending flag
				// that pinpurchaseClick raised.
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}

		}
		else if(i==3)
		{
			if(PlayerPrefs.GetInt("TotalCoinsGet")>=1000)
			{
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ?";
			}
			else{
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
		}
		else if(i==4)
		{
			if(PlayerPrefs.GetInt("TotalCoinsGet")>=2000)
			{
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ?";
			}
			else{
				print("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
		}
		else if(i==5)
		{
			if(PlayerPrefs.GetInt("TotalCoinsGet")>=3000)
			{
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ?";
			}
			else{
				print("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
		}
		else if(i==6)
		{
			if(PlayerPrefs.GetInt("TotalCoinsGet")>=4000)
			{
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 4000 COINS ?";
			}
			else{
				print("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
		}
	}
	/// <summary>
	/// Acts only when UnlockPin already equals i, which pinpurchaseClick ensures by writing it
	/// first. It re-enables all six buttons, then highlights and disables the selected one, so that
	/// pin can't be tapped again until another pin is chosen.
	/// </summary>
	void whitebackground(int i)
	{	
		if (i == 1) {
			if(PlayerPrefs.GetInt("UnlockPin")==1){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[0].SetActive(true);
				pins[0].interactable=false;
			}
		} else if (i == 2) {
			if(PlayerPrefs.GetInt("UnlockPin")==2){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[1].SetActive(true);
				pins[1].interactable=false;
			}
			
		}
		else if(i==3)
		{
			if(PlayerPrefs.GetInt("UnlockPin")==3){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[2].SetActive(true);
				pins[2].interactable=false;
			}
		}
		else if(i==4)
		{
			if(PlayerPrefs.GetInt("UnlockPin")==4){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[3].SetActive(true);
				pins[3].interactable=false;
			}
		}
		else if(i==5)
		{
			if(PlayerPrefs.GetInt("UnlockPin")==5){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[4].SetActive(true);
				pins[4].interactable=false;
			}
		}
		else if(i==6)
		{
			if(PlayerPrefs.GetInt("UnlockPin")==6){

				for(int j=0; j<6; j++)
				{
					pinsBg[j].SetActive(false);
					pins[j].interactable=true;
				}
				pinsBg[5].SetActive(true);
				pins[5].interactable=false;
			}
		}
	}
	
	public void OnOkClick(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		okbtn.animation.Play("btnClikAnim");
		Okbtn.material = btnHighLt;
		StartCoroutine (WaitForOkClick ());
	}
	/// <summary>
	/// Besides closing the panel, this resets ClickCountPin1..6 to 0 so a pin that wasn't bought
	/// can't be charged by a later coin() call.
	/// </summary>
	IEnumerator WaitForOkClick()
	{
		yield return new WaitForSeconds (0.5f);
		Okbtn.material = null;
		Warning.SetActive (false);
		okbtn.SetActive(false);
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		for(int i=1; i<7; i++)
		{
			PlayerPrefs.SetInt("ClickCountPin"+i,0);
			
		}
		
	}
	
	public void OnNoClick(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		nobtn.animation.Play("btnClikAnim");
		Nobtn.material = btnHighLt;
		StartCoroutine(WaitForNoClik());
		
	}
	
	/// <summary>
	/// Clears the pending flags the same way as the OK path once the panel closes.
	/// </summary>
	IEnumerator WaitForNoClik()
	{
		yield return new WaitForSeconds (0.5f);
		Nobtn.material = null;
		Warning.SetActive (false);
		okbtn.SetActive(false);
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		for(int i=1; i<7; i++)
		{
			PlayerPrefs.SetInt("ClickCountPin"+i,0);
			
		}
	}
	
	/// <summary>
	/// Handles pins 1 to 6 independently. A pin is charged only when its pending flag is raised and
	/// its clickNPin key is below 1. It then subtracts the price, saves the balance, marks the pin
	/// owned by storing N, and makes it the selected pin. Example: balance 2500 with pin 3 pending
	/// gives 1500 saved, click3Pin = 3 and UnlockPin = 3. If several flags are pending, the
	/// highest-numbered pin ends up selected.
	/// </summary>
	void coin()
	{
		if (PlayerPrefs.GetInt ("ClickCountPin" + 1) > 0) 
		{	
			if(PlayerPrefs.GetInt("click1Pin")<1)
			{
				// For pin 1 the balance is read and written back unchanged, so selecting it costs
				// nothing.
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet");
			coinText.text = "" + coinGet;
			PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

			PlayerPrefs.SetInt("click1Pin",1);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[0].SetActive(true);
				pins[0].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",1);				
			}
		}

		if (PlayerPrefs.GetInt ("ClickCountPin" + 2) > 0) 
		{	
			
			// Pending flags are not cleared on Yes, so this guard is what prevents a second
			// charge. After the first purchase click2Pin is 2, and a flag that is still raised is
			// ignored.
			if(PlayerPrefs.GetInt("click2Pin")<1)
			{	
				pins[1].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet") -500;
				coinText.text = "" + coinGet;
				PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

				PlayerPrefs.SetInt("click2Pin",2);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[1].SetActive(true);
				pins[1].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",2);
				
			}
		}
		
		if (PlayerPrefs.GetInt ("ClickCountPin" + 3) > 0) 
		{	
			if(PlayerPrefs.GetInt("click3Pin")<1)
			{
				pins[2].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet")-1000 ;
				coinText.text = "" + coinGet;
				PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

				PlayerPrefs.SetInt("click3Pin",3);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[2].SetActive(true);
				pins[2].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",3);
			}
		}

		if (PlayerPrefs.GetInt ("ClickCountPin" + 4) > 0) 
		{	
			if(PlayerPrefs.GetInt("click4Pin")<1)
			{
				pins[3].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet")-2000 ;
				coinText.text = "" + coinGet;
				PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

				PlayerPrefs.SetInt("click4Pin",4);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[3].SetActive(true);
				pins[3].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",4);
			}
		}

		if (PlayerPrefs.GetInt ("ClickCountPin" + 5) > 0) 
		{	
			if(PlayerPrefs.GetInt("click5Pin")<1)
			{
				pins[4].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet")-3000 ;
				coinText.text = "" + coinGet;
				PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

				PlayerPrefs.SetInt("click5Pin",5);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[4].SetActive(true);
				pins[4].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",5);
			}
		}

		if (PlayerPrefs.GetInt ("ClickCountPin" + 6) > 0) 
		{	
			if(PlayerPrefs.GetInt("click6Pin")<1)
			{
				pins[5].transform.GetChild(0).GetComponent<Text>().text = "UNLOCKED";
				int coinGet = PlayerPrefs.GetInt("TotalCoinsGet") -4000;
				coinText.text = "" + coinGet;
				PlayerPrefs.SetInt ("TotalCoinsGet", coinGet);

				PlayerPrefs.SetInt("click6Pin",6);
				for(int i=0; i<6; i++)
				{
					pinsBg[i].SetActive(false);
					pins[i].interactable=true;
				}
				pinsBg[5].SetActive(true);
				pins[5].interactable=false;
				PlayerPrefs.SetInt("UnlockPin",6);
			}
		}
	}
	public void OnYesClick(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().SlidingSound ();
		yesbtn.animation.Play("btnClikAnim");
		Yesbtn.material = btnHighLt;
		StartCoroutine(WaitForyesClick());
	}
	
	/// <summary>
	/// Closes the panel before coin() applies the purchase. coin() doesn't recheck the balance; it
	/// depends on messageForpin having offered Yes only when the coins were sufficient.
	/// </summary>
	IEnumerator WaitForyesClick()
	{
		yield return new WaitForSeconds (0.5f);
		Yesbtn.material = null;
		Warning.SetActive (false);
		okbtn.SetActive(false);
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		coin ();
	}

}
