/*
 * Shows the player's saved coin total and lets them unlock rooms 2 to 4 for coins, then moves on
 * to the game mode picked earlier under "GameIndex". A purchase takes two steps. RoomPurchaseClick
 * opens the alert panel and, only when the player can afford the room, saves the room number under
 * "ClICK". WaitForyesclick then reads that key, takes the price off "TotalCoinsGet" and saves the
 * room's unlock flag. The Next and Back handlers start short coroutines that either load a scene
 * or create another menu prefab and destroy this panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Room_Selection : MonoBehaviour 
{

	/// <summary>
	/// Cached copy of "TotalCoinsGet". It is read again from PlayerPrefs before each price check
	/// and each deduction, so it follows the saved total.
	/// </summary>
	private int CoinCounts;
	public Text CoinColectionText;
	public Text BuyMsgText;
	/// <summary>
	/// Both arrays are indexed by room number minus 2: slot 0 is room 2 and slot 2 is room 4, so
	/// each needs at least three entries.
	/// </summary>
	public Text[] RoomPurchesStatus;
	public GameObject[] PurchesButton;

	public GameObject AlertMsgpanel;
	public GameObject YesBtn;
	public GameObject NoBtn;
	public GameObject OkBtn;

	public GameObject NextButton;

	public ScrollRect sc;

	public GameObject GameMode;
	public GameObject ChallangerMode;
	public GameObject loadingObject;

	public GameObject LeftArrow;
	public GameObject RightArrow;
	/// <summary>
	/// Pages scrolled right from the first page. At 0 the left arrow is hidden.
	/// </summary>
	private int ArrowClickCount;
	public Image backImg;
	public Material btnHighLt;
	public GameObject PlayerSearchingObject;
	// Use this for initialization
	void Start () 
	{
	
	}

	/// <summary>
	/// Runs every time the panel is activated, so the coin label and unlock states are refreshed
	/// from PlayerPrefs on each visit.
	/// </summary>
	void OnEnable()
	{
		LeftArrow.SetActive(false);
		CoinCounts=PlayerPrefs.GetInt("TotalCoinsGet");
		CoinColectionText.text=" "+CoinCounts;
		UnlockTextAndButton();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	void UnlockTextAndButton()
	{
		// Covers room numbers 2 to 4. A "click{n}Room" key that was never set reads as 0, so that
		// room keeps its buy button.
		for(int i=2;i<5;i++)
		{
			if(PlayerPrefs.GetInt("click"+i+"Room")>0)
			{
				PurchesButton[i-2].SetActive(false);
				RoomPurchesStatus[i-2].text="UNLOCKED ";
			}
		}
	}

	/// <summary>
	/// click is the room number; the prices are 1000, 2000 and 3000 coins. For example, with 1500
	/// coins room 2 shows Yes/No and saves 2 under "ClICK", while room 3 shows only OK with the
	/// shortage message. Any other value does nothing beyond the sound.
	/// </summary>
	public void RoomPurchaseClick(int click)
	{
		CoinCounts=PlayerPrefs.GetInt("TotalCoinsGet");
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		switch(click)
			{
			case 2:
				AlertMsgpanel.SetActive(true);
				if(CoinCounts>=1000)
				{
					BuyMsgText.text="ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ? ";
					YesBtn.SetActive(true);
					NoBtn.SetActive(true);
						PlayerPrefs.SetInt("ClICK",click);
				}
				else
				{
					BuyMsgText.text="INSUFFICENT COINS TO UNLOCK THIS ITEM. ";
					OkBtn.SetActive(true);
				}
				break;

			case 3:
				AlertMsgpanel.SetActive(true);
				if(CoinCounts>=2000)
				{
					BuyMsgText.text="ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 2000 COINS ? ";
					YesBtn.SetActive(true);
					NoBtn.SetActive(true);
						PlayerPrefs.SetInt("ClICK",click);
				}
				else
				{
					BuyMsgText.text="INSUFFICENT COINS TO UNLOCK THIS ITEM.";
					OkBtn.SetActive(true);
				}
				break;

			case 4:
				AlertMsgpanel.SetActive(true);
				if(CoinCounts>=3000)
				{
					BuyMsgText.text="ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 3000 COINS ? ";
					YesBtn.SetActive(true);
					NoBtn.SetActive(true);
						PlayerPrefs.SetInt("ClICK",click);
				}
				else
				{
					BuyMsgText.text="INSUFFICENT COINS TO UNLOCK THIS ITEM.";
					OkBtn.SetActive(true);
				}
				break;
			}
	}

	public void OnYesClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
		YesBtn.GetComponent<Animation>().animation.Play("btnClikAnim");
		YesBtn.GetComponent<Image>().material=btnHighLt;
		StartCoroutine(WaitForyesclick());
		
	}

	/// <summary>
	/// The 0.5 s wait lets the button animation play. The room is then read back from "ClICK" and
	/// its price is taken off the saved total; for example, 2500 coins minus 2000 for room 3 saves
	/// 500. The room's flag is set to 1 so UnlockTextAndButton keeps it unlocked on later visits.
	/// </summary>
	IEnumerator WaitForyesclick()
	{
		yield return new WaitForSeconds(.5f);
		YesBtn.GetComponent<Image>().material=null;
		int value=PlayerPrefs.GetInt("ClICK");
		switch(value)
		{
		case 2:
			CoinCounts=PlayerPrefs.GetInt("TotalCoinsGet");
			CoinCounts=CoinCounts-1000;
			CoinColectionText.text=" "+CoinCounts;
			PlayerPrefs.SetInt("TotalCoinsGet",CoinCounts);
			PlayerPrefs.SetInt("click"+value+"Room",1);
			AlertMsgpanel.SetActive(false);
			NextButton.SetActive(true);
			PurchesButton[value-2].SetActive(false);
			RoomPurchesStatus[value-2].text="UNLOCKED ";
			break;
			
		case 3:
			CoinCounts=PlayerPrefs.GetInt("TotalCoinsGet");
			CoinCounts=CoinCounts-2000;
			CoinColectionText.text=" "+CoinCounts;
			PlayerPrefs.SetInt("TotalCoinsGet",CoinCounts);
			PlayerPrefs.SetInt("click"+value+"Room",1);
			AlertMsgpanel.SetActive(false);
			NextButton.SetActive(true);
			PurchesButton[value-2].SetActive(false);
			RoomPurchesStatus[value-2].text="UNLOCKED ";
			break;
			
		case 4:
			CoinCounts=PlayerPrefs.GetInt("TotalCoinsGet");
			CoinCounts=CoinCounts-3000;
			CoinColectionText.text=" "+CoinCounts;
			PlayerPrefs.SetInt("TotalCoinsGet",CoinCounts);
			PlayerPrefs.SetInt("click"+value+"Room",1);
			AlertMsgpanel.SetActive(false);
			NextButton.SetActive(true);
			PurchesButton[value-2].SetActive(false);
			RoomPurchesStatus[value-2].text="UNLOCKED ";
			break;
			
		}
	}

	public void OnNoClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		NoBtn.GetComponent<Animation>().animation.Play("btnClikAnim");
		NoBtn.GetComponent<Image>().material=btnHighLt;
		StartCoroutine(WaitForOkandnoclick());
	}

	public void OnOkClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		OkBtn.GetComponent<Animation>().animation.Play("btnClikAnim");
		OkBtn.GetComponent<Image>().material=btnHighLt;
		StartCoroutine(WaitForOkandnoclick());
	}


	/// <summary>
	/// No and OK share this; both highlights are cleared because either button may have set one.
	/// </summary>
	IEnumerator WaitForOkandnoclick()
	{
		yield return new WaitForSeconds(.5f);
		NoBtn.GetComponent<Image>().material=null;
		OkBtn.GetComponent<Image>().material=null;
		AlertMsgpanel.SetActive(false);

	}

	/// <summary>
	/// GameIndex 1 loads Practice, 2 loads 2_PlayerMode, 3 loads speedmode, and 4 spawns
	/// PlayerSearchingObject. Any other value only plays the sound and animation.
	/// </summary>
	public void OnNextClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();

		NextButton.GetComponent<Image>().material=btnHighLt;
		NextButton.GetComponent<Animation>().animation.Play("BackbtnAnim");
		int value=PlayerPrefs.GetInt("GameIndex");
		switch(value)
		{
		case 1:
			StartCoroutine(WaitForPracticeGame());
			break;
		case 2:
			StartCoroutine(WaitForTwoPlayer());
			break;
		case 3:
			StartCoroutine(WaitForSpeedPlay());
			break;
		case 4:
			StartCoroutine(WaitForAIChallenge());
			break;
		}

	}
	/// <summary>
	/// The 0.3 s delay lets the button animation play. The loading object is then shown for 3 s
	/// before the scene change.
	/// </summary>
	IEnumerator WaitForPracticeGame()
	{
		yield return new WaitForSeconds(0.3f);
		loadingObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("Practice");
    }

	IEnumerator WaitForTwoPlayer()
	{
		yield return new WaitForSeconds(0.3f);
		loadingObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		// The round counter is reset to 0 before the two-player scene loads.
		PlayerPrefs.SetInt("RoundCounter", 0);

        Application.LoadLevel("2_PlayerMode");
	}
	IEnumerator WaitForSpeedPlay()
	{
		yield return new WaitForSeconds(0.3f);
		loadingObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("speedmode");
	}

	IEnumerator WaitForAIChallenge()
	{
		yield return new WaitForSeconds(0.3f);
		Instantiate(PlayerSearchingObject);
		// The panel removes itself after spawning the next menu, so only one menu exists at a
		// time.
		Destroy(gameObject);
	}

	/// <summary>
	/// Game modes 1 and 2 return to the GameMode prefab, and 3 and 4 return to ChallangerMode.
	/// Other values do nothing after the sound and animation.
	/// </summary>
	public void OnBackClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		backImg.material=btnHighLt;
		backImg.animation.Play("BackbtnAnim");
		int gameIndex=PlayerPrefs.GetInt("GameIndex");
		switch(gameIndex)
		{
		case 1:
		case 2:
			StartCoroutine(WaitForBackToGMode());
			break;
		case 3:
		case 4:
			StartCoroutine(WaitForBackToChMode());
			break;
		}
	}
	IEnumerator WaitForBackToChMode()
	{
		yield return new WaitForSeconds(0.3f);
		Instantiate(ChallangerMode);
		Destroy(gameObject);
	}

	IEnumerator WaitForBackToGMode()
	{
		yield return new WaitForSeconds(0.3f);
		Instantiate(GameMode);
		Destroy(gameObject);
	}
	/// <summary>
	/// Each click shifts the content 2200 units left, one page. When the count reaches a multiple
	/// of 3, the right arrow hides and the count is pinned at 3. For example, from 0 the third
	/// click hides it.
	/// </summary>
	public void OnNextArrowClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		ArrowClickCount++;
		LeftArrow.SetActive(true);
		if(ArrowClickCount%3==0)
		{
			RightArrow.SetActive(false);
			ArrowClickCount=3;
		}
		sc.content.transform.Translate(Vector3.left*2200f);
}

	/// <summary>
	/// Moves one page back. Once the count returns to 0 on the first page, the left arrow hides and
	/// the right arrow shows again.
	/// </summary>
	public void OnPreviousClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		ArrowClickCount--;
		
		if(ArrowClickCount==0)
		{
			LeftArrow.SetActive(false);
			RightArrow.SetActive(true);
		}
		sc.content.transform.Translate(Vector3.  right*2200f);
}
}
