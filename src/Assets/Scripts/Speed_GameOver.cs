/*
 * Drives the end-of-level panel. On enable it totals pins as PinCount plus score, pays 5 coins per
 * pin when the total reaches targetcount or 2 per pin otherwise, and adds them to "TotalCoinsGet".
 * It stores the result in "nextlevel", which Startscreen reads to advance the level. Only the
 * button that fits the result is enabled: Next after a win, Restart after a loss. Next and Restart
 * clear score and PinCount and hand control back to Startscreen, while Quit shows an ad and loads
 * the menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Speed_GameOver : MonoBehaviour {

	public Text TotalPins;
	public Text WinLoseMessage;
	public Text CoinsGet;
	private int PinsCount;
	private int TotalCoinsCount;
	public Button restartButton;
	public Button QuitButton;
	public Button nextButton;
	public Material BtnHigh;
	private GameObject startobject;
	public Text Nextbtntext;
	public Text Restartbtntext;
	public Text achievementText;
	public GameObject[] Ads;
	public GameObject Ach;
	public GameObject CoinsCollectParticle;
	public GameObject SlefObject;
	private bool isQuitRequire;
	// Use this for initialization
	void Start () {
		startobject = GameObject.Find("StartOverSpeedPlay");
	}
	/// <summary>
	/// Awake runs before OnEnable, so "nextlevel" still holds the previous result here. If that
	/// result was not a level up, the win streak for the achievement starts over.
	/// </summary>
	void Awake(){
		if(PlayerPrefs.GetInt("nextlevel") == 0){
			PlayerPrefs.SetInt("SpeedWins",0);
			PlayerPrefs.SetInt("LastTarget",0);
		}
	}
	void OnEnable(){
		PlayerScoreAndCoin();
		// The coin particle appears 1 s later, and only when at least one pin was scored.
		if(PinsCount >0){
			StartCoroutine(WaitForParticle());
		}

	}

	IEnumerator WaitForParticle(){
		yield return new WaitForSeconds(1.0f);
		CoinsCollectParticle.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		
	}
	void PlayerScoreAndCoin(){
		
		// Example: score 42 and PinCount 3 give 45 pins. Against targetcount 40 this is a win
		// worth 225 coins; against 50 it is a loss worth 90.
		PinsCount =  PlayerPrefs.GetInt("PinCount")+ PlayerPrefs.GetInt("score");
		TotalPins.text = " "+PinsCount;
		CoinsGet.text = " "+ PinsCount *5;
		
		if(PinsCount >= PlayerPrefs.GetInt("targetcount")){
			nextButton.gameObject.GetComponent<Button>().interactable = true;
			Nextbtntext.color = Color.white;
			restartButton.gameObject.GetComponent<Button>().interactable = false;
			Restartbtntext.color =Color.grey;
			CoinsGet.text = " "+ PinsCount*5;
			TotalCoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");
			PlayerPrefs.SetInt("TotalCoinsGet",TotalCoinsCount+(PinsCount*5));
			PlayerPrefs.SetInt("nextlevel", 1);
			WinLoseMessage.text = "LEVEL UP";
			SpeedyPins();
			// Remembers the win so waitQuit can keep the level advance.
			isQuitRequire = true;
		}else{
			nextButton.gameObject.GetComponent<Button>().interactable = false;
			Nextbtntext.color = Color.grey;
			restartButton.gameObject.GetComponent<Button>().interactable = true;
			Restartbtntext.color = Color.white;
			CoinsGet.text = ""+ PinsCount *2;
			TotalCoinsCount = PlayerPrefs.GetInt("TotalCoinsGet");
			PlayerPrefs.SetInt("TotalCoinsGet",TotalCoinsCount+(PinsCount*2));
			PlayerPrefs.SetInt("nextlevel", 0);
			WinLoseMessage.text = "GAME OVER";
			// A loss also resets the achievement streak.
			PlayerPrefs.SetInt("SpeedWins",0);
			isQuitRequire = false;
		}
	}
	
	public void OnRestartCick(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		
		this.restartButton.animation.Play("btnClikAnim");
		this.restartButton.GetComponent<Image>().material = BtnHigh;
		StartCoroutine(waitRestart());
	}
	IEnumerator waitRestart(){
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetInt("PinCount", 0);
		
		this.restartButton.GetComponent<Image>().material = null;
		// Re-enabling Startscreen runs its OnEnable, which reads "nextlevel" and sets up the next
		// or repeated level.
		GameObject.Find("Manager1").GetComponent<Startscreen>().enabled = true;
		GameObject.Find("StartOverSpeedPlay").SetActive(true);
		this.gameObject.SetActive(false);
		GameObject.Find("Manager").SetActive(false);
		HideAchievement();
		Destroy(GameObject.Find("SpeedGameOverCanvas(Clone)"));
		Destroy(SlefObject);
	}
	
	public void OnQuitClick(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		this.QuitButton.animation.Play("btnClikAnim");
		this.QuitButton.GetComponent<Image>().material = BtnHigh;
		// Random.Range with int arguments excludes the upper bound, so index 0, 1 or 2 is chosen
		// and Ads needs at least three entries.
		int AdsCount = Random.Range(0,3);
		Ads[AdsCount].SendMessage ("ShowInter");
		StartCoroutine(waitQuit());
	}
	
	public void OnNextClick(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		this.nextButton.GetComponent<Image>().material = BtnHigh;
		nextButton.gameObject.animation.Play("btnClikAnim");
		StartCoroutine(waitnext());
	}
	
	void HideAchievement(){
		Ach.SetActive(false);
	}
	IEnumerator waitQuit(){
		yield return new WaitForSeconds(0.3F);
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetInt("PinCount", 0);
		// Keeps "nextlevel" at 1 after a win so the level advances on the next start.
		if(isQuitRequire){
			PlayerPrefs.SetInt("nextlevel", 1);
		}
		Application.LoadLevel("Menu_Scene");
		QuitButton.GetComponent<Image>().material = null;
		Destroy(SlefObject);
	}
	IEnumerator waitnext(){
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetInt("PinCount", 0);
		// Clears the level-done flag on the lane trigger's SpeedSliderActivity before the next
		// level begins.
		GameObject.Find("BallEndWall2").GetComponent<SpeedSliderActivity>().Leveldone = false;
		nextButton.GetComponent<Image>().material = null;
		GameObject.Find("Manager1").GetComponent<Startscreen>().enabled = true;
		GameObject.Find("Manager").SetActive(false);
		GameObject.Find("StartOverSpeedPlay").SetActive(true);
		this.gameObject.SetActive(false);
		Destroy(GameObject.Find("SpeedGameOverCanvas(Clone)"));
		Destroy(SlefObject);
	}
	//------------------Achievement---------PinBall-------------
	void SpeedyPins(){
		// Runs only until achievement 13 has been unlocked.
		if(PlayerPrefs.GetInt("Achievement13") < 1){
			int getcount = PlayerPrefs.GetInt("SpeedWins");
			int targetcoun = PlayerPrefs.GetInt("targetcount");
			int lasttarget = PlayerPrefs.GetInt("LastTarget");
			// A win counts toward the streak only when its target is higher than the last counted
			// one, so replaying a level does not add to it. Five such wins, for example targets
			// 10, 20, 30, 40 and 50, unlock the achievement.
			if(targetcoun > lasttarget){
				getcount ++;
				PlayerPrefs.SetInt("SpeedWins",getcount);
				PlayerPrefs.SetInt("LastTarget",targetcoun);
			}
			if(getcount > 4)
			{
				DisplayAchievement(13);
				achievementText.text = "Speedy Pins";
			}
		}
	}
	void DisplayAchievement(int index)
	{
		// Stored as 1 so the check in SpeedyPins skips later wins. The achievement text's parent
		// panel is then shown.
		PlayerPrefs.SetInt("Achievement"+index,1);
		achievementText.gameObject.transform.parent.gameObject.SetActive(true);
	}
}
