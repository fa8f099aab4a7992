/*
 * Runs the challenge-mode menu: speed play, an AI challenge and a world challenge, the last two
 * each unlocked for 500 coins. Start reads the purchase flags from PlayerPrefs to show or hide the
 * lock images. A locked mode's click opens either a confirm dialog or a not-enough-coins message,
 * and ClickCount tells the shared Yes handler which mode to buy. Each button highlights its image,
 * plays a click animation, and after 0.3 s either swaps this menu for another prefab or updates
 * the dialog. Speed play and the purchased AI mode write "GameIndex" (3 or 4) before room
 * selection opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ChallanheMode : MonoBehaviour {

	public GameObject worldObj;
	public GameObject GameModeObj;

	public GameObject worldBtn;
	public GameObject backBtn;
	public GameObject challangePanel;
	public GameObject SpeedLevel;
	/// <summary>
	/// img holds the button images: 0 speed play, 1 AI, 2 world, 3 back. In yesNoOk, 0 is Yes, 1 is
	/// No and 2 is OK.
	/// </summary>
	public Image[] img;
	public Image[] yesNoOk;
    public Material BtnHighLt;
	public GameObject load;
    public GameObject SpeedPlayBtn;
    public GameObject AIchaalngebtn;
    public GameObject RoomSelectionObject;
    public GameObject AiLockedimage;
    public GameObject WorldchallengeLocked;
    public GameObject NotEnoughCoinMsgObj;
    public GameObject EnoughCoinMsgObj;

    /// <summary>
    /// ClickCount is 1 after an AI click and 2 after a world click. The message coroutines and
    /// WaitForYesClick read it, so it must be set before they run.
    /// </summary>
    int ClickCount;
    int CoinsCount;
	
	void Start () {
        AiloackedMode();
        WorldLockdmode();
		StartCoroutine(animatorOff());
	}


    
    void AiloackedMode() {
        if (PlayerPrefs.GetInt("AIPurchesd") < 1)
        {
            AiLockedimage.SetActive(true);
        }
        else {
            AiLockedimage.SetActive(false);
        }
    }
    void WorldLockdmode() {
        if (PlayerPrefs.GetInt("WChallengePurchesd") < 1)
        {
            WorldchallengeLocked.SetActive(true);
        }
        else {
            WorldchallengeLocked.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
				
	}
	/// <summary>
	/// The lock check reads the purchase flag, not the coin count. Once "WChallengePurchesd" is at
	/// least 1 the world prefab opens with no cost. Otherwise the coin total picks the dialog: 500
	/// coins shows the purchase prompt and 499 shows the not-enough message.
	/// </summary>
	public void worldClick(){
        ClickCount = 2;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        int worldCPurchase = PlayerPrefs.GetInt("WChallengePurchesd");
        CoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");

        worldBtn.animation.Play("btnClikAnim");
		img[2].material=BtnHighLt;
        if (worldCPurchase < 1)
        {
            if (CoinsCount >= 500)
            {
                StartCoroutine(WaitForMessageEnoughCoin());
            }
            else {
                StartCoroutine(WaitForMessageNotEnoughCoin());
            }
        }
        else {
            StartCoroutine(wait());
        }
	
		
	}
	public void backClick(){
        
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backBtn.animation.Play("BackbtnAnim");
		img[3].material=BtnHighLt;
        StartCoroutine(waitBack());
	}
	IEnumerator wait () {
		
		yield return new WaitForSeconds (.3f);
		Instantiate (worldObj);
		Destroy (this.gameObject);
	}
	IEnumerator waitBack () {
        	
		yield return new WaitForSeconds (.3f);
		Instantiate(GameModeObj);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Switches off the panel's Animator after one second, once its opening animation has had time
	/// to play.
	/// </summary>
	IEnumerator animatorOff () {
		
		yield return new WaitForSeconds (1f);
		challangePanel.GetComponent<Animator>().enabled = false;
	}
    /// <summary>
    /// "GameIndex" 3 is stored before room selection opens; the AI path stores 4 in the same way.
    /// </summary>
    public void speedPlayClick(){
		PlayerPrefs.SetInt("GameIndex",3);
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        SpeedPlayBtn.animation.Play("btnClikAnim");
		img[0].material=BtnHighLt;
		StartCoroutine(speedplaywait());
	}
	
	IEnumerator speedplaywait () {

		yield return new WaitForSeconds (.3f);
		Instantiate(RoomSelectionObject);
		Destroy(this.gameObject);
	}
    /// <summary>
    /// Same flow as worldClick, but for the AI mode. The 500-coin gate applies only while
    /// "AIpurchesd" is below 1, and only the purchased path sets "GameIndex" before opening room
    /// selection.
    /// </summary>
    public void AichallangeClick(){

        ClickCount = 1;

        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        int aiPurchase = PlayerPrefs.GetInt("AIPurchesd");
        CoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");

        AIchaalngebtn.animation.Play("btnClikAnim");
		img[1].material=BtnHighLt;
        if (aiPurchase < 1)
        {
            if (CoinsCount >= 500)
            {
                StartCoroutine(WaitForMessageEnoughCoin());
            }
            else {
                StartCoroutine(WaitForMessageNotEnoughCoin());
            }
        }
        else {


            PlayerPrefs.SetInt("GameIndex", 4);

            StartCoroutine(aiwait());
        }
    }
    /// <summary>
    /// Only the image of the mode just clicked has its highlight cleared, picked by ClickCount. The
    /// not-enough-coins coroutine below does the same.
    /// </summary>
    IEnumerator WaitForMessageEnoughCoin() {
        yield return new WaitForSeconds(.3f);
        EnoughCoinMsgObj.SetActive(true);
        if (ClickCount == 1)
        {
            img[1].material = null;
        }
        else if (ClickCount == 2)
        { 
            img[2].material = null; 
        }
    }
    IEnumerator WaitForMessageNotEnoughCoin()
    {
        yield return new WaitForSeconds(.3f);
        NotEnoughCoinMsgObj.SetActive(true);
        if (ClickCount == 1)
        {
            img[1].material = null;
        }
        else if (ClickCount == 2)
        {
            img[2].material = null;
        }
    }
	
	IEnumerator aiwait () {

		yield return new WaitForSeconds (.3f);
		Instantiate(RoomSelectionObject);
		Destroy(this.gameObject);
	}
    /// <summary>
    /// The Yes, No and OK handlers each highlight and animate their own yesNoOk image, then clear
    /// it after 0.3 s and close the dialog.
    /// </summary>
    public void OnYesClick()
    {
        yesNoOk[0].material = BtnHighLt;
        yesNoOk[0].animation.Play("btnClikAnim");

        StartCoroutine(WaitForYesClick());
    }
    public void OnNoClick()
    {
        yesNoOk[1].material = BtnHighLt;
        yesNoOk[1].animation.Play("btnClikAnim");

        StartCoroutine(WaitForNoClick());
    }
    public void OnOkClick()
    {
        yesNoOk[2].material = BtnHighLt;
        yesNoOk[2].animation.Play("btnClikAnim");
        StartCoroutine(WaitForOkClick());
    }
    /// <summary>
    /// Confirms the purchase for the mode picked by ClickCount. It sets that mode's flag, hides its
    /// lock image and takes 500 from the stored total, so 620 becomes 120. Any other ClickCount
    /// value buys nothing and only closes the dialog.
    /// </summary>
    IEnumerator WaitForYesClick()
    {
        yield return new WaitForSeconds(.3f);
        yesNoOk[0].material = null;

        switch (ClickCount)
        {
            case 1:
                PlayerPrefs.SetInt("AIPurchesd", 1);
                AiLockedimage.SetActive(false);
                CoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");
                PlayerPrefs.SetInt("TotalCoinsGet", CoinsCount - 500);
                break;
            case 2:
                PlayerPrefs.SetInt("WChallengePurchesd", 1);
                WorldchallengeLocked.SetActive(false);
                CoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");
                PlayerPrefs.SetInt("TotalCoinsGet", CoinsCount - 500);
                break;
            
        }

        EnoughCoinMsgObj.SetActive(false);
    }
    IEnumerator WaitForNoClick()
    {
        yield return new WaitForSeconds(.3f);
        yesNoOk[1].material = null;

        EnoughCoinMsgObj.SetActive(false);
        NotEnoughCoinMsgObj.SetActive(false);
    }
    IEnumerator WaitForOkClick()
    {
        yield return new WaitForSeconds(.3f);
        yesNoOk[2].material = null;

        EnoughCoinMsgObj.SetActive(false);
        NotEnoughCoinMsgObj.SetActive(false);

    }
}
