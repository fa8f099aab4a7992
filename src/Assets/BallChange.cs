/*
 * Runs a shop of seven balls where the player selects a ball or buys it with coins, keeping all
 * state in PlayerPrefs. UnlockBall holds the selected ball number 1 to 7, TotalCoinsGet holds the
 * coin balance, clickNBall holds a nonzero value once ball N is owned, and ClickCountBallN flags a
 * pending purchase. A press goes to ballpurchaseClick, which selects ball 1 or an owned ball at
 * once, changing the scene ball's mass and texture. For an unowned ball it instead sets the
 * pending flag and, after a delay, opens a dialog through messageForball. Yes runs coin(), which
 * charges for each pending ball, marks it owned and selects it; Yes, No and Ok then clear every
 * pending flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallChange : MonoBehaviour {

	/// <summary>
	/// Shows the TotalCoinsGet balance; Update rewrites it every frame and coin() writes it right
	/// after a purchase.
	/// </summary>
	public Text coinText;
	/// <summary>
	/// Seven shop buttons; index is the ball number minus one. Child 1 of each button holds the
	/// Text label that reads UNLOCKED once the ball is owned.
	/// </summary>
	public Button[] ballBtn;
	/// <summary>
	/// Root of the purchase dialog. messageForball shows it, and the Ok, No and Yes coroutines hide
	/// it.
	/// </summary>
	public GameObject Warning;
	public GameObject buytxt;
	public GameObject okbtn;
	public GameObject yesbtn;
	public GameObject nobtn;
	public Text buytext;
	/// <summary>
	/// Highlight material put on a pressed button. WaitForSelect and WaitForBuyMessage clear it
	/// from all seven buttons after their delays.
	/// </summary>
	public Material btnHighLt;
	/// <summary>
	/// One background per ball; only the selected ball's background is meant to be active.
	/// </summary>
	public GameObject[] ballBg;
	/// <summary>
	/// Texture per ball, same indexing as ballBtn, put on the BowlingBall(Clone) object when that
	/// ball is selected.
	/// </summary>
	public UnityEngine.Texture[] ballTexture;
	/// <summary>
	/// Disabled while the dialog is open and enabled again by the Ok, No and Yes coroutines.
	/// </summary>
	public Button ballChangeButton;
	public GameObject soundManager;
	/// <summary>
	/// Restores the shop's look from PlayerPrefs each time it opens. It highlights the stored
	/// selection and disables its button so it can't be pressed again. It also relabels every ball
	/// whose clickNBall value is above zero.
	/// </summary>
	void OnEnable() {

		int ball = PlayerPrefs.GetInt ("UnlockBall");
		ballBg [ball-1].SetActive (true);
		ballBtn [ball - 1].interactable = false;
		for(int i=0;i<7;i++)
		{
			if (PlayerPrefs.GetInt ("click"+(i+1)+"Ball") > 0) {
				
				ballBtn [i].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED ";
			}
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Concatenation with string.Empty turns the int into text.
		coinText.text = string.Empty + PlayerPrefs.GetInt ("TotalCoinsGet");

	}

	/// <summary>
	/// Waits 0.5 s so the press animation can play before the dialog opens. After 0.2 s more it
	/// removes the highlight from every button.
	/// </summary>
	IEnumerator WaitForBuyMessage(int count)
	{
		yield return new WaitForSeconds(0.5f);	
		messageForball(count);
		yield return new WaitForSeconds(0.2f);	
		for (int i=0; i<7; i++) {
			ballBtn[i].GetComponent<Image>().material = null;
		}
	}
	/// <summary>
	/// Same timing as WaitForBuyMessage but runs whitebackground. By the time it fires,
	/// ballpurchaseClick has already stored UnlockBall, even though that store comes after
	/// StartCoroutine.
	/// </summary>
	IEnumerator WaitForSelect(int count)
	{
		yield return new WaitForSeconds(0.5f);	
		whitebackground(count);
		yield return new WaitForSeconds(0.2f);
		for (int i=0; i<7; i++) {
			ballBtn[i].GetComponent<Image>().material = null;
		}
	}

	/// <summary>
	/// Takes a ball number 1 to 7; any other value only plays the click sound. Ball 1 is always
	/// selected. Balls 2 to 7 are selected only when their clickNBall value is nonzero, otherwise
	/// they become a pending purchase.
	/// </summary>
	public void ballpurchaseClick(int count)
	{
		soundManager.GetComponent<SoundManager>().buttonClick();
		switch (count) {
		case 1:
			if(PlayerPrefs.GetInt("UnlockBall")==1)
			{
				ballBtn [0].GetComponent<Image>().material = btnHighLt;
				ballBtn [0].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				
			}
			else
			{
				ballBtn [0].GetComponent<Image>().material = btnHighLt;
				ballBtn [0].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				// Stored before WaitForSelect's delay ends, so whitebackground sees UnlockBall
				// equal to 1 and moves the highlight.
				PlayerPrefs.SetInt ("UnlockBall", 1);

				// Changes the ball already in the scene, found by its clone name. Ball masses are
				// 12, 6, 8, 10, 14, 15 and 16 for balls 1 to 7.
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 12;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[0];
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("click2Ball") == 0) {
				ballBtn [1].GetComponent<Image>().material = btnHighLt;
				ballBtn [1].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				// Marks ball 2 as the pending purchase. coin() reads this flag if Yes is pressed,
				// and every dialog button clears it.
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			
			} else {
				ballBtn [1].GetComponent<Image>().material = btnHighLt;
				ballBtn [1].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				// Selecting an owned ball stores it at once; the highlight follows after
				// WaitForSelect's 0.5 s delay.
				PlayerPrefs.SetInt ("UnlockBall", 2);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 6;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[1];
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("click3Ball") == 0) {
				ballBtn [2].GetComponent<Image>().material = btnHighLt;
				ballBtn [2].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			} else {
				ballBtn [2].GetComponent<Image>().material = btnHighLt;
				ballBtn [2].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt ("UnlockBall", 3);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 8;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[2];
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("click4Ball") == 0) {
				ballBtn [3].GetComponent<Image>().material = btnHighLt;
				ballBtn [3].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			} else {
				ballBtn [3].GetComponent<Image>().material = btnHighLt;
				ballBtn [3].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt ("UnlockBall", 4);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 10;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[3];
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("click5Ball") == 0) {
				ballBtn [4].GetComponent<Image>().material = btnHighLt;
				ballBtn [4].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			
			} else {
				ballBtn [4].GetComponent<Image>().material = btnHighLt;
				ballBtn [4].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt ("UnlockBall", 5);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 14;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[4];
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("click6Ball") == 0) {
				ballBtn [5].GetComponent<Image>().material = btnHighLt;
				ballBtn [5].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			} else {
				ballBtn [5].GetComponent<Image>().material = btnHighLt;
				ballBtn [5].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt ("UnlockBall", 6);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 15;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[5];
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("click7Ball") == 0) {
				ballBtn [6].GetComponent<Image>().material = btnHighLt;
				ballBtn [6].animation.Play ("shopanimation");
				StartCoroutine(WaitForBuyMessage(count));
				PlayerPrefs.SetInt("ClickCountBall"+count,1);
			} else {
				ballBtn [6].GetComponent<Image>().material = btnHighLt;
				ballBtn [6].animation.Play ("shopanimation");
				StartCoroutine(WaitForSelect(count));
				PlayerPrefs.SetInt ("UnlockBall", 7);
				GameObject.Find("BowlingBall(Clone)").rigidbody.mass = 16;
				GameObject.Find("BowlingBall(Clone)").renderer.material.mainTexture = ballTexture[6];
			}
			break;
		}
	}

	/// <summary>
	/// Opens the dialog for ball i and locks ballChangeButton until a dialog button is pressed.
	/// Prices are 500, 1000, 2000, 3000, 4000 and 5000 coins for balls 2 to 7. If the balance is at
	/// least the price, Yes and No are shown with a confirm message. Otherwise only Ok is shown
	/// with an insufficient-coins message. For example, 1500 coins with ball 3 passes the 1000
	/// check, but with ball 4 it fails the 2000 check.
	/// </summary>
	void messageForball(int i)
	{
		ballChangeButton.interactable = false;
		switch (i) {
		case 1:
			// Ball 1 never reaches here from ballpurchaseClick, but ballChangeButton has already
			// been disabled above.
			break;
		case 2:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 500) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 500 COINS ?";
			} 
			else 
			{
				print ("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 1000) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ?";
			} 
			else 
			{
				print ("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 2000) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ?";
			} 
			else 
			{
				print ("xyz");
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 3000) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ?";
			} else {
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 4000) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 4000 COINS ?";
			} else {
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("TotalCoinsGet") >= 5000) {
				Warning.SetActive (true);
				yesbtn.SetActive (true);
				nobtn.SetActive (true);
				buytxt.SetActive (true);
				buytext.text = "ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 5000 COINS ?";
			} else {
				Warning.SetActive (true);
				okbtn.SetActive (true);
				yesbtn.SetActive (false);
				nobtn.SetActive (false);
				buytxt.SetActive (true);
				buytext.text = "INSUFFICENT COINS TO UNLOCK THIS ITEM.";
			}
			break;
		}
	}

	/// <summary>
	/// Moves the highlight to ball i, but only if UnlockBall equals i. The stored value is checked
	/// so that the highlight only follows a selection that was really saved.
	/// </summary>
	void whitebackground(int i)
	{

		switch (i) {
		case 1:
			if(PlayerPrefs.GetInt("UnlockBall")==1)
			{
				// Resets all seven backgrounds and buttons before marking the one chosen ball, so
				// exactly one stays highlighted.
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [0].SetActive (true);
				ballBtn [0].interactable = false;
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("UnlockBall")==2)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}

				ballBg [1].SetActive (true);
				ballBtn [1].interactable = false;
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("UnlockBall")==3)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [2].SetActive (true);
				ballBtn [2].interactable = false;
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("UnlockBall")==4)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [3].SetActive (true);
				ballBtn [3].interactable = false;
			}
		
			break;
		case 5:
			if(PlayerPrefs.GetInt("UnlockBall")==5)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [4].SetActive (true);
				ballBtn [4].interactable = false;
			}
		
			break;
		case 6:
			if(PlayerPrefs.GetInt("UnlockBall")==6)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [5].SetActive (true);
				ballBtn [5].interactable = false;
			}
		
			break;
		case 7:
			if(PlayerPrefs.GetInt("UnlockBall")==7)
			{
				for (int x=0;x<7;x++)
				{
					ballBg[x].SetActive(false);
					ballBtn[x].interactable = true;
				}
				ballBg [6].SetActive (true);
				ballBtn [6].interactable = false;
			}
		
			break;
		}
	}

	/// <summary>
	/// Closes the insufficient-coins dialog after the button animation's 0.5 s delay.
	/// </summary>
	public void OnOkClick()
	{
		soundManager.GetComponent<SoundManager>().buttonClick();
		okbtn.animation.Play ("btnClikAnim");

		StartCoroutine (WaitForOkClik());
	}

	IEnumerator WaitForOkClik()
	{
		yield return new WaitForSeconds (0.5f);			
		Warning.SetActive (false);		
		okbtn.SetActive(false);				
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		// Clears ClickCountBall1 to ClickCountBall7 so no pending purchase carries over to the
		// next dialog.
		for(int i=1;i<8;i++)
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		ballChangeButton.interactable = true;
	}

	public void OnNoClick()
	{
		soundManager.GetComponent<SoundManager>().buttonClick();
		nobtn.animation.Play ("btnClikAnim");
		StartCoroutine (WaitForNoClik());
	}

	/// <summary>
	/// Cancels a purchase: same steps as the Ok path, and no coins are charged.
	/// </summary>
	IEnumerator WaitForNoClik()
	{

		yield return new WaitForSeconds (0.5f);			
		Warning.SetActive (false);		
		okbtn.SetActive(false);				
		buytxt.SetActive (false);
		buytext.text = string.Empty;
		for(int i=1;i<8;i++)
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		ballChangeButton.interactable = true;
	}

	public void OnYesClick()
	{
		soundManager.GetComponent<SoundManager>().SlidingSound();
		yesbtn.animation.Play ("btnClikAnim");
		StartCoroutine(WaitForYesclick());
	}

	/// <summary>
	/// coin() has to run before the pending flags are cleared below, because it reads those flags
	/// to decide what to charge for.
	/// </summary>
	IEnumerator WaitForYesclick()
	{
		yield return new WaitForSeconds(0.5f);
		Warning.SetActive(false);
		okbtn.SetActive(false);
		buytxt.SetActive(false);	
		buytext.text = string.Empty;
		coin();
		for(int i=1;i<8;i++)
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
		ballChangeButton.interactable = true;
	}

	/// <summary>
	/// Handles every ClickCountBallN flag that is set, in order 1 to 7, so the last one handled
	/// sets UnlockBall. For balls 2 to 7 it subtracts the price and stores the balance. It sets
	/// clickNBall to N, which marks the ball as owned, and moves the highlight. Then it calls
	/// ballpurchaseClick(N), which now takes the owned path and applies the mass and texture.
	/// Example: 2500 coins with ball 3 pending leaves 1500 and click3Ball = 3.
	/// </summary>
	void coin()
	{
		// Ball 1 costs nothing: the balance is written back unchanged.
		if (PlayerPrefs.GetInt ("ClickCountBall" + 1) > 0) {
			int a = PlayerPrefs.GetInt ("TotalCoinsGet");

			coinText.text = string.Empty + a;
			PlayerPrefs.SetInt ("TotalCoinsGet", a);
			PlayerPrefs.SetInt ("click1Ball", 1);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [0].SetActive (true);
			ballBtn [0].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 1);
			// ballpurchaseClick reaches the select branch here, because ball 1 is always treated
			// as selectable.
			ballpurchaseClick (1);
		}
		if (PlayerPrefs.GetInt ("ClickCountBall" + 2) > 0) {
			ballBtn [1].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";

			int b = PlayerPrefs.GetInt ("TotalCoinsGet") - 500;
			coinText.text = string.Empty + b;
			PlayerPrefs.SetInt ("TotalCoinsGet", b);
			PlayerPrefs.SetInt ("click2Ball", 2);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [1].SetActive (true);
			ballBtn [1].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 2);
			// Since click2Ball was just set to 2, ballpurchaseClick takes its owned branch instead
			// of opening the dialog again.
			ballpurchaseClick (2);
		}
		if (PlayerPrefs.GetInt ("ClickCountBall" + 3) > 0) {
			ballBtn [2].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";

			int c = PlayerPrefs.GetInt ("TotalCoinsGet") - 1000;
			coinText.text = string.Empty + c;
			PlayerPrefs.SetInt ("TotalCoinsGet", c);
			PlayerPrefs.SetInt ("click3Ball", 3);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [2].SetActive (true);
			ballBtn [2].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 3);
			ballpurchaseClick (3);
		}
		if (PlayerPrefs.GetInt ("ClickCountBall" + 4) > 0) {
			ballBtn [3].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";
        		
			// Assumes messageForball already checked the balance. No further check happens here
			// before the 2000 is subtracted.
			int d = PlayerPrefs.GetInt ("TotalCoinsGet") - 2000;
			coinText.text = string.Empty + d;
			PlayerPrefs.SetInt ("TotalCoinsGet", d);
			PlayerPrefs.SetInt ("click4Ball", 4);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [3].SetActive (true);
			ballBtn [3].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 4);
			ballpurchaseClick (4);
		}
		if (PlayerPrefs.GetInt ("ClickCountBall" + 5) > 0) {
			ballBtn [4].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";

			int e = PlayerPrefs.GetInt ("TotalCoinsGet") - 3000;

			coinText.text = string.Empty + e;
			PlayerPrefs.SetInt ("TotalCoinsGet", e);
			PlayerPrefs.SetInt ("click5Ball", 5);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [4].SetActive (true);
			ballBtn [4].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 5);

			ballpurchaseClick (5);
		}
		if (PlayerPrefs.GetInt ("ClickCountBall" + 6) > 0) {
			ballBtn [5].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";

			int f = PlayerPrefs.GetInt ("TotalCoinsGet") - 4000;
			coinText.text = string.Empty + f;
			PlayerPrefs.SetInt ("TotalCoinsGet", f);
			PlayerPrefs.SetInt ("click6Ball", 6);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [5].SetActive (true);
			ballBtn [5].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 6);
			ballpurchaseClick (6);
		}
		// Ball 7 costs 5000, the highest price, and gets mass 16 through the ballpurchaseClick
		// call below.
		if (PlayerPrefs.GetInt ("ClickCountBall" + 7) > 0) {
			ballBtn [6].transform.GetChild (1).GetComponent<Text> ().text = "UNLOCKED";

			int g = PlayerPrefs.GetInt ("TotalCoinsGet") - 5000;
			coinText.text = string.Empty + g;
			PlayerPrefs.SetInt ("TotalCoinsGet", g);
			PlayerPrefs.SetInt ("click7Ball", 7);
			for (int i = 0; i<7; i++) {
				ballBg [i].SetActive (false);
				ballBtn [i].interactable = true;
			}
			ballBg [6].SetActive (true);
			ballBtn [6].interactable = false;
			PlayerPrefs.SetInt ("UnlockBall", 7);
			ballpurchaseClick (7);
		}
	}
}
