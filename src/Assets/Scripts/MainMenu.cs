/*
 * Drives the main menu screen, where each button click plays a sound, plays a click animation and
 * highlights the button with the shared BtnHigh material, then waits briefly in a coroutine before
 * acting so the animation can show. Navigation clicks spawn another menu prefab and destroy this
 * object, while the daily bonus and no-ads clicks swap an in-scene panel for the menu panel.
 * PlayerPrefs carries state between screens: NOADS disables the no-ads button, BonusReceived
 * decides whether the daily button animates, and IsPaused is cleared on enable. The purchase and
 * more-games requests run only when the device reports network reachability.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Analytics;

public class MainMenu : MonoBehaviour
{
	public GameObject profileMenu, shopmenu, gameMode, shopcanvas, profileBtn,wIPMenu;
	public GameObject moreBtn, shopBtn, playBtn,noAdsBtn;
	GameObject menuPref, profilePref,  shopPref;
    public Material BtnHigh;

	public GameObject dailybonus, menu;
	public GameObject noAdsMenu;
	[HideInInspector]
	public bool IsOnMainMenu;
	public GameObject bonusBtn, restoreBtn, cancelBtn, confirmBtn;
	public GameObject dailybtnBtn;
	public GameObject[] Ads;
	public Image confirmImg,restoreImg,cancelImg;
	public GameObject NoInterNetmessage;
	public InAppPurchase Inapp;
	
    // Use this for initialization
    void Start()
    {
 
		// Records the first-entry flag, then initializes the analytics session and logs the menu
		// visit once the session has started.
		PlayerPrefs.SetInt("isFirstEnter", 1);
        FlurryAndroid.SetLogEnabled(true);
        FlurryAndroid.Init("YOUR_FLURRY_API_KEY");
        FlurryAndroid.OnStartSession();
        FlurryAndroid.LogEvent("Main Menu");
	}
	
	
	
    void OnEnable()
    {
        PlayerPrefs.SetInt("move", 1);
		if(PlayerPrefs.GetInt("IsPaused") > 0)
		{
			PlayerPrefs.SetInt("IsPaused",0);
			int rand =  Random.Range(0,3);

		}
		
		// A NOADS value above zero disables the no-ads button, so the dialog cannot be reopened.
		if(PlayerPrefs.GetInt("NOADS") > 0)
		{
			noAdsBtn.gameObject.GetComponent<Button>().interactable = false;
		}
    }
    // Update is called once per frame
    void Update()
    {
		if(!IsOnMainMenu)
		{
			StartCoroutine(WaitForDailyBtnAnimation());
		}
    }
    public void profileClick()
    {
       GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        profileBtn.animation.Play("profile");
        profileBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(WaitForProfile());
    }
    IEnumerator WaitForProfile()
    {
        yield return new WaitForSeconds(0.1f);
        profilePref = Instantiate(profileMenu) as GameObject;
        // The 0.1 second wait lets the click animation play, and destroying this menu afterwards
        // replaces it with the profile menu instead of stacking the two.
        Destroy(this.gameObject);
    }

    public void shopClick()
    {
       GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        shopBtn.animation.Play("profile");
        shopBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(WaitForShop());
    }
    IEnumerator WaitForShop()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(shopcanvas);
        Destroy(this.gameObject);
    }

	public void dailyCoinsClick()
	{
		IsOnMainMenu = true;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		bonusBtn.animation.Play("profile");
		bonusBtn.GetComponent<Image>().material = BtnHigh;
		StartCoroutine(WaitForDailyBonus());
	}

	IEnumerator WaitForDailyBonus()
	{
		yield return new WaitForSeconds(0.1f);
		dailybonus.SetActive(true);
		GameObject.Find("DailyBonusBtn").GetComponent<Image>().material = null;
		// Clears the highlight and resets the daily button's scale to the same value that noAds
		// uses for its button.
		GameObject.Find("DailyBonusBtn").GetComponent<RectTransform>().localScale = new Vector3(0.6601558f, 0.6601558f, 0.6601558f);
		menu.SetActive(false);
	}

    public void playClick()
    {
    GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        playBtn.animation.Play("profile");
        playBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(StartGamePlayStartMode());
    }
    IEnumerator StartGamePlayStartMode()
    {
        yield return new WaitForSeconds(0.1f);
        // Destroy is deferred to the end of the frame, so the new game-mode object is still
        // instantiated even though this line comes first.
        Destroy(this.gameObject);
        Instantiate(gameMode);
    }

	public void adsClick()
	{	
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
	    noAdsBtn.GetComponent<Image>().material = BtnHigh;
		noAdsBtn.animation.Play("profile");
		StartCoroutine(noAds());
	}

	IEnumerator noAds()
	{
		yield return new WaitForSeconds(0.1f);
		noAdsBtn.GetComponent<Image>().material =null;
		noAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0.6601558f, 0.6601558f, 0.6601558f);
		 noAdsMenu.SetActive(true); 
		menu.SetActive(false);
	} 

	public void cancelClick()
	{
	   GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
	   cancelImg.material = BtnHigh;
		cancelBtn.animation.Play("btnClikAnim");
		 StartCoroutine(cancel());
	}
	public void confirmClick()
	{
	  GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
	  confirmImg.material = BtnHigh;
		confirmBtn.animation.Play("btnClikAnim");
		StartCoroutine(confirm());
	}

	public void restoreClick()
	{
	 GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
	  restoreImg.material = BtnHigh;
		restoreBtn.animation.Play("btnClikAnim");
		StartCoroutine(restore());
	}

	IEnumerator restore()
	{
		// The dialog buttons wait 0.3 seconds, compared with the 0.1 seconds used by the main menu
		// buttons.
		yield return new WaitForSeconds(0.3f);
			restoreBtn.GetComponent<Image>().material =null;
		restoreBtn.GetComponent<RectTransform>().localScale = Vector3.one;
	}

	IEnumerator cancel()
	{
		yield return new WaitForSeconds(0.3f);
        cancelBtn.GetComponent<Image>().material =null;
		cancelBtn.GetComponent<RectTransform>().localScale = Vector3.one;
		// NOADS is checked again here, so that if it was set while the dialog was open, the button
		// is disabled when the menu returns.
		if(PlayerPrefs.GetInt("NOADS") > 0)
		{
			noAdsBtn.gameObject.GetComponent<Button>().interactable = false;
		}
		noAdsMenu.SetActive(false); 
		menu.SetActive(true);
	}

	IEnumerator confirm()
	{
		yield return new WaitForSeconds(0.3f);
         confirmBtn.GetComponent<Image>().material =null;
		confirmBtn.GetComponent<RectTransform>().localScale = Vector3.one;
		// The dialog stays open in both cases; without a connection, only a message prefab is
		// spawned and no purchase is started.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Inapp.BuyRemoveAds();	
		}
		else
		{
			Instantiate(NoInterNetmessage);
		}
	}
    IEnumerator BtnTex()
    {
        yield return new WaitForSeconds(0.1f);
		noAdsBtn.GetComponent<Image>().material =null;
    }
    public void moreGameClick()
    {
       GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        moreBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(WaitForWIP());
    }

    IEnumerator WaitForWIP()
    {
        yield return new WaitForSeconds(0.1f);
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				// Requires at least one entry in Ads; SendMessage calls ShowMoreGames by name on
				// that object.
				Ads[0].SendMessage("ShowMoreGames");	
			}
			else
			{
				Instantiate(NoInterNetmessage);
			}
        // The highlight is cleared whether or not the more-games request was sent.
        moreBtn.GetComponent<Image>().material = null;
    }

	IEnumerator WaitForDailyBtnAnimation()
	{
		yield return new WaitForSeconds(2f);
		// GetInt returns 0 for a missing key, so a BonusReceived value that was never set still
		// plays the animation.
		int BonusReceivedcheck = PlayerPrefs.GetInt("BonusReceived");
		if(BonusReceivedcheck < 1)
		{
			dailybtnBtn.animation.Play("daily");
		}
	}

}
