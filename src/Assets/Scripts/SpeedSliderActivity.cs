/*
 * Resolves each throw when it ends, either when the ball touches the gutter or when it enters this
 * object's trigger at the pins. It shares state with the other scripts through PlayerPrefs:
 * "PinCount" holds the pins downed by the current throw, "score" the running total, and
 * "targetcount" the level goal. After a throw it shows a strike, pin-count or gutter message. It
 * then either ends the level or restarts the throw by disabling and re-enabling Speed_GameManager,
 * whose OnEnable folds PinCount into score. The coroutine delays are ordered so that the re-enable
 * happens before PinCount is cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SpeedSliderActivity : MonoBehaviour {

	

	public GameObject BallPrefeb;
	private int roundNo;
	public GameObject powerslider;
	public GameObject SS_bg;
	public GameObject pinPanale;
	public GameObject IngameGutterMsg;
	public Text pintext;
	public Text PinCountNumber;
	public GameObject StrikeObj;
	/// <summary>
	/// Set while a throw is being handled so that the gutter branch in Update and the trigger
	/// cannot both run for one ball. It is cleared by WaitforMessageFalse, or 4 seconds after the
	/// ball leaves the trigger.
	/// </summary>
	private bool isplanEnter;
	public GameObject soundManager;
	public GameObject MainCamera;
	[HideInInspector]
	public bool IsballTouchToPin;
	public GameObject SpeedManager;
	public GameObject gameroverobject;
	public GameObject LevelDoneMsg;
	public GameObject PowerSlider;
	public GameObject Timer;
	public GameObject PausedButton;
	public GameObject Scoreboard;
	public GameObject BallsChangedPanle;
	public GameObject AllPinsSetUi;
	public GameObject B_Changedbtn;
	public GameObject TimeObject;
	[HideInInspector]
	public bool Leveldone;
	private bool isGuterin;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("BowlingBall(Clone)") != null){
			// The ball is looked up by its clone name every frame, so only one
			// "BowlingBall(Clone)" is expected to exist at a time.
			bool isguterTouch = GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isGutterTouch;

			if(isguterTouch == true && isplanEnter == false){
				isplanEnter = true;
				StartCoroutine(WaitForGutterMsg());
				Destroy(GameObject.Find("BowlingBall(Clone)"),0.1f);
				IsballTouchToPin = true;
				// Camera follow is switched off so the view does not chase a ball that is about to
				// be destroyed.
				MainCamera.GetComponent<SmoothFollowCSharp>().enabled = false;
				soundManager.GetComponent<SoundManager>().GutterClickSound();
				StartCoroutine(WaitforMessageFalse());
			}
		}
	}

	/// <summary>
	/// Shows the gutter banner 0.3 s later unless one is already up, and removes the touch controls
	/// so no further swipe reaches the lane.
	/// </summary>
	IEnumerator WaitForGutterMsg(){
		yield return new WaitForSeconds(0.3F);
		if(isGuterin == false){
			Instantiate(IngameGutterMsg);
			isGuterin = true;
		}
		Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
	}

	/// <summary>
	/// Timing from the gutter hit: at 0.3 s the reset coroutines start, so the managers are
	/// re-enabled at 2.6 s and PinCount is zeroed at 4.1 s. At 2.5 s the banner is removed and both
	/// flags are cleared for the next ball.
	/// </summary>
	IEnumerator WaitforMessageFalse(){
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(WaitForBall());
		StartCoroutine(waitForCamReset());
		yield return new WaitForSeconds(2.2f);
		Destroy(GameObject.Find("gutterCanvas(Clone)"));
		isGuterin = false;
		isplanEnter = false;

	}
	void OnTriggerEnter(Collider other){
		bool isguterTouch = false;
		if(GameObject.Find("BowlingBall(Clone)")){
			isguterTouch =	GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isGutterTouch;
		}
		// A ball already marked as in the gutter is ignored here because Update has handled it.
		if(other.gameObject.tag == "ball" && isguterTouch == false){
			PausedButton.GetComponent<Button>().interactable = false;
			IsballTouchToPin = true;
			isplanEnter = true;
			// The 2.5 s lifetime matches the delay in WaitForSpareStrikeIndiaction, so the ball
			// stays in play while pins are still falling.
			Destroy(other.transform.gameObject,2.5f);
			StartCoroutine(WaitForSpareStrikeIndiaction());
		}
		
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "ball"){
			// The delayed clear of isplanEnter stops a ball that passes back through the trigger
			// within 4 seconds from being handled twice.
			StartCoroutine(WaitForInenterfalse());
			
		}
	}

	IEnumerator WaitForInenterfalse(){
		yield return new WaitForSeconds(4.0f);
		isplanEnter = false;
	}

	/// <summary>
	/// Timing from the trigger: PinCount is read at 2.5 s. waitForCamReset then re-enables
	/// Speed_GameManager at 4.8 s, which adds this throw's pins to score, and WaitForBall zeroes
	/// PinCount at 6.3 s. If these delays were swapped, the throw's pins would never reach the
	/// score.
	/// </summary>
	IEnumerator WaitForSpareStrikeIndiaction(){
		yield return new WaitForSeconds(2.5f);
		int PinCount = PlayerPrefs.GetInt("PinCount");

		Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
			// A PinCount of 10 means every pin fell, so a strike is shown instead of the count
			// panel.
			if(PinCount >9){
			Instantiate(StrikeObj);
			soundManager.GetComponent<SoundManager>().StrikeSound();
			StartCoroutine(WaitForMsgFalse());
		}else{
			pinCountMsg();
		}
		// score does not yet include this throw, so PinCount is added here. For example, score 35
		// plus PinCount 6 against targetcount 40 gives 41, which ends the level.
		int PinCounts = PlayerPrefs.GetInt("PinCount")+ PlayerPrefs.GetInt("score");
		if(PinCounts >= PlayerPrefs.GetInt("targetcount")){
			IsballTouchToPin = false;
			StartCoroutine(WaitForGameOver());
		}else{
			StartCoroutine(WaitForBall());
			StartCoroutine(waitForCamReset());
		}
	}

	/// <summary>
	/// Clears the lane 3 s after the target is reached. The level-done banner and the game-over
	/// object appear only if Timecount reports isover.
	/// </summary>
	IEnumerator WaitForGameOver(){
		
		yield return new WaitForSeconds(3.0F);
		ObjectsDestroy();
		if(TimeObject.GetComponent<Timecount>().isover){
			LevelDoneMsg.SetActive(true);
		}
		yield return new WaitForSeconds(1.5f);
		if(TimeObject.GetComponent<Timecount>().isover){
			LevelDoneMsg.SetActive(false);
			Instantiate(gameroverobject);
			soundManager.GetComponent<SoundManager>().AlertTone();
		}
		
	}
	void ObjectsDestroy(){
		SpeedManager.GetComponent<Speed_GameManager>().enabled = false;
		SpeedManager.GetComponent<SpeedGUIManager>().enabled = false;
		MainCamera.GetComponent<SmoothFollowCSharp>().enabled = false;
		MainCamera.transform.position = new Vector3(-60.76F, 0.96F, -6.96F);
		MainCamera.GetComponent<PinBallRoom>().enabled = false;
		Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
		Destroy(GameObject.Find("BowlingBall(Clone)"));
		// Removes "Room01(Clone)" through "Room05(Clone)".
		for(int i=1;i<6;i++){
			Destroy(GameObject.Find("Room0"+i+"(Clone)"));
		}
		TimeObject.GetComponent<Timecount>().enabled = false;
		PowerSlider.SetActive(false);
		Timer.SetActive(false);
		PausedButton.SetActive(false);
		Scoreboard.SetActive(false);
		BallsChangedPanle.SetActive(false);
		B_Changedbtn.SetActive(false);
		AllPinsSetUi.SetActive(false);
	}
	void pinCountMsg(){
		int count = PlayerPrefs.GetInt("PinCount");
		
		soundManager.GetComponent<SoundManager>().AlertTone();
		pinPanale.SetActive(true);
		// Counts of 0 and 1 use the singular label.
		if(count < 2){
			pintext.text = "PIN";
		}else{
			pintext.text = "PINS";
		}
		PinCountNumber.text =""+ count;
		StartCoroutine(WaitForPinMsgfalse());
	}

	IEnumerator WaitForPinMsgfalse(){
		yield return new WaitForSeconds(1.4f);
		pinPanale.SetActive(false);
	}
	IEnumerator WaitForMsgFalse(){
		yield return new WaitForSeconds(1.4f);
		Destroy(GameObject.Find("StrikeCanvas(Clone)"));
	}

	IEnumerator waitForCamReset(){
		yield return new WaitForSeconds(2.0F);
		// Vector3.Lerp clamps its t argument to 1, so a t of 60 moves the camera straight to the
		// start position in one step.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-60.76F, 0.96F, -6.96F), 60.0F) ;
		Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
		// Removes "PinShadow1" through "PinShadow10".
		for(int i = 1; i<11;i++){
			Destroy(GameObject.Find("PinShadow"+i));
		}
		SpeedManager.GetComponent<Speed_GameManager>().enabled = false;
		SpeedManager.GetComponent<SpeedGUIManager>().enabled = false;
		// Speed_GameManager is re-enabled only while time remains; otherwise the lane stays idle.
		if(GameObject.Find("Time").GetComponent<Timecount>().time >0){
			StartCoroutine(resetall());
		}
	}

	IEnumerator resetall(){
		yield return new WaitForSeconds(0.3F);
		// Re-enabling runs Speed_GameManager.OnEnable, which adds PinCount to score and spawns a
		// new pin set and ball.
		SpeedManager.GetComponent<Speed_GameManager>().enabled = true;
		SpeedManager.GetComponent<SpeedGUIManager>().enabled = true;
		yield return new WaitForSeconds(0.7f);
		IsballTouchToPin = false;
		
	}

	IEnumerator WaitForBall(){
		yield return new WaitForSeconds(3.8F);
		// Clearing PinCount last keeps it available to the score update triggered from resetall.
		PlayerPrefs.SetInt("PinCount", 0);
		
	}
}
