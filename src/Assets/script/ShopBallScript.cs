/*
 * Runs a ball shop screen where the player selects balls they own and buys locked ones with coins,
 * keeping all state in PlayerPrefs. A tap goes to ballpurchaseClick, which highlights the button.
 * After a short delay it either marks the selected ball through whitebackground or opens a price
 * dialog through messageForball. The dialog buttons close it after their own delay, and only the
 * yes path calls coin, which deducts the price and records ownership. UnlockBall holds the
 * selected ball number 1 to 7, click{n}Ball is nonzero once ball n is owned, and ClickCountBall{n}
 * marks the ball whose dialog is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ShopBallScript : MonoBehaviour {
	public GameObject shopMenu;
	public GameObject backBtn;
	public Image backImg;
	public Text coinText;
	/// <summary>
	/// Seven buttons at indices 0 to 6 for balls 1 to 7. Every loop here assumes exactly seven
	/// entries, and child 1 of each button holds its status label.
	/// </summary>
	public Button[] ballBtn;
	/// <summary>
	/// Panel behind the purchase dialog. It is shown together with buytxt and either the yes/no
	/// pair or okbtn.
	/// </summary>
	public GameObject Warning;
	public GameObject buytxt;
	public GameObject okbtn;
	public GameObject yesbtn;
	public GameObject nobtn;
	public Text buytext;
	/// <summary>
	/// Material put on a tapped button as a highlight. Setting a button's material back to null
	/// later removes the highlight.
	/// </summary>
	public Material btnHighLt;
	/// <summary>
	/// Background markers parallel to ballBtn. Exactly one is activated to show which ball is
	/// selected.
	/// </summary>
	public GameObject[] ballBG; 

	/// <summary>
	/// Each time the canvas is enabled, the stored selection is turned into index UnlockBall-1, so
	/// selection 3 disables ballBtn[2] and shows ballBG[2].
	/// </summary>
	void OnEnable() {	
		int unlockcount = PlayerPrefs.GetInt("UnlockBall");
		ballBtn[unlockcount - 1].interactable = false;
		ballBG[unlockcount-1].SetActive(true);
		// Relabels every ball whose click{n}Ball key is above zero. coin stores n there on
		// purchase, so any owned ball passes the test.
		for(int i = 0;i < 7;i++){
			if(PlayerPrefs.GetInt("click"+(i+1)+"Ball") > 0){
				ballBtn[i].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED ";
			}
		}

		
	}
	void Start () {
	
	}
	/// <summary>
	/// Shows the coin total from PlayerPrefs on every frame, so any change to TotalCoinsGet appears
	/// without extra calls.
	/// </summary>
	void Update () {
		coinText.text = "" + PlayerPrefs.GetInt("TotalCoinsGet");
	}

	/// <summary>
	/// Leaves the shop by playing the back animation and then swapping canvases after a short
	/// delay.
	/// </summary>
	public void backClick(){

		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		backImg.material = btnHighLt;
		backBtn.GetComponent<Animation>().Play("BackbtnAnim");
		StartCoroutine(wait());
	}

	/// <summary>
	/// The 0.3 second wait lets the back animation play first. The shop menu prefab is created
	/// before the canvas clone is destroyed, so a menu is on screen throughout.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(0.3f);
		Instantiate(shopMenu);
		Destroy(GameObject.Find("ShopBallCanvas(Clone)"));
	}

	/// <summary>
	/// Opens the dialog 0.5 seconds after the tap, then clears the highlight from all seven buttons
	/// 0.2 seconds later.
	/// </summary>
	IEnumerator WaitForBuyMessage(int count){
		yield return new WaitForSeconds(0.5f);
		messageForball(count);
		yield return new WaitForSeconds(0.2f);
		for(int i = 0; i < 7; i++){
			ballBtn[i].GetComponent<Image>().material = null;
		}
	}

	/// <summary>
	/// Same timing as WaitForBuyMessage, but it ends by refreshing the selection markers instead of
	/// opening a dialog.
	/// </summary>
	IEnumerator WaitForSelect(int count){
		yield return new WaitForSeconds(0.5f);
		whitebackground(count);
		yield return new WaitForSeconds(0.2f);
		for(int i = 0; i < 7; i++){
			ballBtn[i].GetComponent<Image>().material = null;
		}
	}

	/// <summary>
	/// count is the ball number 1 to 7, not the array index, so button count-1 is animated. Numbers
	/// outside 1 to 7 match no case and do nothing after the click sound.
	/// </summary>
	public void ballpurchaseClick(int count) {
		
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		switch(count){

		// Ball 1 never opens a purchase dialog. Both branches select it, and the else branch also
		// stores UnlockBall 1 before the 0.5 second selection refresh reads it.
		case 1 : 
			if(PlayerPrefs.GetInt("UnlockBall")==1){
				ballBtn[0].GetComponent<Image>().material = btnHighLt;
				ballBtn[0].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
			}
			else{
				ballBtn[0].GetComponent<Image>().material = btnHighLt;
				ballBtn[0].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 1);
			}
				break;

		case 2 : 
			// A zero click2Ball means the ball is not owned. ClickCountBall2 is set to 1 so coin
			// can later tell which ball the open dialog is for.
			if(PlayerPrefs.GetInt("click2Ball") == 0){
				ballBtn[1].GetComponent<Image>().material = btnHighLt;
				ballBtn[1].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			}
			else{
				ballBtn[1].GetComponent<Image>().material = btnHighLt;
				ballBtn[1].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 2);

			}
				
			break;
			
		// Cases 3 to 7 repeat case 2 for their own button index, click key and UnlockBall value.
		case 3 :
			if(PlayerPrefs.GetInt("click3Ball") == 0){
				ballBtn[2].GetComponent<Image>().material = btnHighLt;
				ballBtn[2].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			}
			else{
				ballBtn[2].GetComponent<Image>().material = btnHighLt;
				ballBtn[2].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 3);
			}
				
			break;
			
		case 4 : 
			if(PlayerPrefs.GetInt("click4Ball") == 0){
				ballBtn[3].GetComponent<Image>().material = btnHighLt;
				ballBtn[3].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			}
			else{
				ballBtn[3].GetComponent<Image>().material = btnHighLt;
				ballBtn[3].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 4);
			}
				
			break;
			
		case 5 :
			if(PlayerPrefs.GetInt("click5Ball") == 0){
				ballBtn[4].GetComponent<Image>().material = btnHighLt;
				ballBtn[4].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
				}
			else{
				ballBtn[4].GetComponent<Image>().material = btnHighLt;
				ballBtn[4].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 5);
			}
				
			break;
			
		case 6 :  
			if(PlayerPrefs.GetInt("click6Ball") == 0){
				ballBtn[5].GetComponent<Image>().material = btnHighLt;
				ballBtn[5].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
				
			}
			else{
				ballBtn[5].GetComponent<Image>().material = btnHighLt;
				ballBtn[5].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 6);
			}
				break;
			
		case 7 :
			if(PlayerPrefs.GetInt("click7Ball") == 0){
				ballBtn[6].GetComponent<Image>().material = btnHighLt;
				ballBtn[6].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
				
			}
			else{
				ballBtn[6].GetComponent<Image>().material = btnHighLt;
				ballBtn[6].GetComponent<Animation>().Play("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt("UnlockBall", 7);
			}
				break;
		}			
	}

		/// <summary>
		/// Picks the price by ball number and compares it with the current coin total. Ball 2 costs
		/// 500, 3 costs 1000, 4 costs 2000, 5 costs 3000, 6 costs 4000 and 7 costs 5000. Case 1
		/// shows nothing.
		/// </summary>
		void messageForball(int i){
		switch(i){
		case 1:
			break;
			case 2:
				// The check uses >=, so a total of exactly 500 still gets the confirmation
				// question.
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 500){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 500 COINS ?";
				}
				else{
					Warning.SetActive(true);
					okbtn.SetActive(true);
					yesbtn.SetActive(false);
					nobtn.SetActive(false);
					buytxt.SetActive(true);
					buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
				}
				break;
			
		case 3:
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 1000){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ?";
				}
				else{
					Warning.SetActive(true);
					okbtn.SetActive(true);
					yesbtn.SetActive(false);
					nobtn.SetActive(false);
					buytxt.SetActive(true);
					buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
				}
				break;
			
		case 4:
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 2000){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ?";
				}
				else{
					Warning.SetActive(true);
					okbtn.SetActive(true);
					yesbtn.SetActive(false);
					nobtn.SetActive(false);
					buytxt.SetActive(true);
					buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
				}
				break;
			
		case 5:
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 3000){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ?";
				}
				else{
					Warning.SetActive(true);
					okbtn.SetActive(true);
					yesbtn.SetActive(false);
					nobtn.SetActive(false);
					buytxt.SetActive(true);
					buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
				}
				break;
			
		case 6:
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 4000){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 4000 COINS ?";
				}
				else{
					Warning.SetActive(true);
					okbtn.SetActive(true);
					yesbtn.SetActive(false);
					nobtn.SetActive(false);
					buytxt.SetActive(true);
					buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
				}
				break;
			
		case 7:
				if(PlayerPrefs.GetInt("TotalCoinsGet") >= 5000){
					Warning.SetActive(true);
					yesbtn.SetActive(true);
					nobtn.SetActive(true);
					buytxt.SetActive(true);
					buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 5000 COINS ?";
				}
				else{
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
	/// Moves the selection markers only if UnlockBall still equals i. Every button is first
	/// re-enabled and every marker hidden, then the chosen one is marked and disabled, so exactly
	/// one ball shows as selected.
	/// </summary>
	void whitebackground(int i){
		switch(i){
		case 1:

			if(PlayerPrefs.GetInt("UnlockBall") == 1){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[0].SetActive(true);
				ballBtn[0].interactable = false;
				}
			break;

		case 2 : 

			if(PlayerPrefs.GetInt("UnlockBall") == 2){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[1].SetActive(true);
				ballBtn[1].interactable = false;
			}
			break;

		case 3 : 

			if(PlayerPrefs.GetInt("UnlockBall") == 3){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[2].SetActive(true);
				ballBtn[2].interactable = false;
			}

			break;

		case 4 : 

			if(PlayerPrefs.GetInt("UnlockBall") == 4){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[3].SetActive(true);
				ballBtn[3].interactable = false;
			}

			break;

		case 5 :
			 
			if(PlayerPrefs.GetInt("UnlockBall") == 5){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[4].SetActive(true);
				ballBtn[4].interactable = false;
			}

			break;

		case 6 : 

			if(PlayerPrefs.GetInt("UnlockBall") == 6){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[5].SetActive(true);
				ballBtn[5].interactable = false;
			}
			break;

		case 7 :
			if(PlayerPrefs.GetInt("UnlockBall") == 7){
				for(int j = 0; j<7; j++){
					ballBG[j].SetActive(false);
					ballBtn[j].interactable = true;
				}
				ballBG[6].SetActive(true);
				ballBtn[6].interactable = false;
			}

			break;
			
		}
	}

	/// <summary>
	/// Plays the click animation, then closes the insufficient-coins dialog after a delay.
	/// </summary>
	public void OnOkClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		okbtn.GetComponent<Animation>().Play("btnClikAnim");
		okbtn.GetComponent<Image>().material = btnHighLt;
		StartCoroutine(WaitForOkClick());
	}

	/// <summary>
	/// Closes the dialog and clears every pending ClickCountBall key from 1 to 7, so a later yes
	/// cannot charge for this ball.
	/// </summary>
	IEnumerator WaitForOkClick()
	{
		yield return new WaitForSeconds(0.5f);
		okbtn.GetComponent<Image>().material = null;
		Warning.SetActive(false);
		okbtn.SetActive(false);
		buytxt.SetActive(false);
		buytext.text = "";
		for(int i = 1;i<8 ;i++){
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		}
	}

	/// <summary>
	/// Turns down a purchase. Nothing is charged because coin is not called on this path.
	/// </summary>
	public void OnNoClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		nobtn.GetComponent<Animation>().Play("btnClikAnim");
		nobtn.GetComponent<Image>().material = btnHighLt;
		StartCoroutine(WaitForNoCLICK());
	}
	
	/// <summary>
	/// Same teardown as WaitForOkClick. The pending keys are cleared so the declined ball stays
	/// unbought.
	/// </summary>
	IEnumerator WaitForNoCLICK()
	{
		yield return new WaitForSeconds(0.5f);
		nobtn.GetComponent<Image>().material = null;
		Warning.SetActive(false);
		okbtn.SetActive(false);
		buytxt.SetActive(false);
		buytext.text = "";
		for(int i = 1;i<8 ;i++){
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		}
	}

	/// <summary>
	/// Confirms a purchase with a different sound from the other dialog buttons. The charge is made
	/// after the delay in WaitForYesclick.
	/// </summary>
	public void OnYesClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
		yesbtn.GetComponent<Animation>().Play("btnClikAnim");
		yesbtn.GetComponent<Image>().material = btnHighLt;
		StartCoroutine(WaitForYesclick());
	}
	
	IEnumerator WaitForYesclick()
	{
		// coin must run before the loop below, because it finds the ball to charge through the
		// ClickCountBall keys that the loop resets.
		yield return new WaitForSeconds(0.5f);
		yesbtn.GetComponent<Image>().material = null;
		Warning.SetActive(false);
		okbtn.SetActive(false);
		buytxt.SetActive(false);
		buytext.text = "";
		coin();
		for(int i = 1;i<8 ;i++){
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		}
	}
	/// <summary>
	/// Checks each ball in order and charges for any ball that has its ClickCountBall key set and
	/// is not yet owned. For example, with 2600 coins and ball 4 pending, the total drops to 600,
	/// click4Ball becomes 4 and UnlockBall becomes 4.
	/// </summary>
	void coin()
	{
		// Ball 1 is recorded as owned and selected without any deduction, because the total is
		// written back unchanged.
		if(PlayerPrefs.GetInt("ClickCountBall"+1) > 0 && PlayerPrefs.GetInt("click1Ball") < 1){
			int a = PlayerPrefs.GetInt("TotalCoinsGet");
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click1Ball",1);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[0].SetActive(true);
			ballBtn[0].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 1);



		}
		
		// The label is changed at once here, because OnEnable sets labels only when the canvas is
		// enabled.
		if(PlayerPrefs.GetInt("ClickCountBall"+2) > 0 && PlayerPrefs.GetInt("click2Ball") < 1)
		{
			ballBtn[1].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			// Subtracts the same price that messageForball showed for this ball. The total cannot
			// go below zero, because the yes button was only shown after the coins covered the
			// price.
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 500;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			// Storing the ball number makes click2Ball nonzero. Later taps then take the select
			// branch in ballpurchaseClick, and OnEnable shows the ball as unlocked.
			PlayerPrefs.SetInt("click2Ball",2);
			// The marker reset below matches whitebackground, so the newly bought ball becomes the
			// selected one as well.
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[1].SetActive(true);
			ballBtn[1].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 2);
		}
		// Balls 3 to 7 follow the ball 2 block, each with its own price, button index and stored
		// number.
		if(PlayerPrefs.GetInt("ClickCountBall"+3) > 0 && PlayerPrefs.GetInt("click3Ball") < 1){
			ballBtn[2].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 1000;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click3Ball",3);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[2].SetActive(true);
			ballBtn[2].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 3);
		}
		if(PlayerPrefs.GetInt("ClickCountBall"+4) > 0 && PlayerPrefs.GetInt("click4Ball") < 1){
			ballBtn[3].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 2000;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click4Ball",4);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[3].SetActive(true);
			ballBtn[3].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 4);
		}
		if(PlayerPrefs.GetInt("ClickCountBall"+5) > 0 && PlayerPrefs.GetInt("click5Ball") < 1){
			ballBtn[4].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 3000;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click5Ball",5);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[4].SetActive(true);
			ballBtn[4].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 5);
		}
		if(PlayerPrefs.GetInt("ClickCountBall"+6) > 0 && PlayerPrefs.GetInt("click6Ball") < 1){
			ballBtn[5].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 4000;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click6Ball",6);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[5].SetActive(true);
			ballBtn[5].interactable = false;	
			PlayerPrefs.SetInt("UnlockBall", 6);
		}
		if(PlayerPrefs.GetInt("ClickCountBall"+7) > 0 && PlayerPrefs.GetInt("click7Ball") < 1)
		{
			ballBtn[6].transform.GetChild(1).GetComponent<Text>().text = "UNLOCKED";
			int a = PlayerPrefs.GetInt("TotalCoinsGet") - 5000;
			coinText.text = "" + a;
			PlayerPrefs.SetInt("TotalCoinsGet",a);
			PlayerPrefs.SetInt("click7Ball",7);
			for(int i = 0; i<7; i++){
				ballBG[i].SetActive(false);
				ballBtn[i].interactable = true;
			}
			ballBG[6].SetActive(true);
			ballBtn[6].interactable = false;
			PlayerPrefs.SetInt("UnlockBall", 7);
		}
	
	}
}
