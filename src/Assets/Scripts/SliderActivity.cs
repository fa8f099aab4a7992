/*
 * Ends each throw and shows its result. A throw ends in one of two ways: Update polls BallSwipe on
 * "BowlingBall(Clone)" for a gutter touch, or a ball enters this trigger. Either way isplanEnter
 * is set and timed coroutines show gutter, strike, spare or pin-count messages, then the score
 * panel. Results come from PlayerPrefs keys such as "PinCount", "RoundCounter" and "ScoreGetd…".
 * The score coroutines zero "PinCount" and clear isplanEnter, so the flag must stay set until
 * then.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SliderActivity : MonoBehaviour {
	public GameObject Score_Panel;
	public GameObject SpareObj;
	public GameObject StrikeObj;
	public GameObject IngameGutterMsg;
	public Text pintext;
	public Text PinCountNumber;
	public  GameObject pinPanale;
	bool isGutterTouch;
	bool GT;
	[HideInInspector]
	public bool isplanEnter;
	public GameObject ScoreBPanel_For_2Player; 
	public GameObject HudPanel;
	public GameObject colourBall1;
	public GameObject colourBall2;
	public GameObject MainCam;
	public GameObject SoundManager;

	/// <summary>
	/// Keeps to one gutter message until WaitforMessageFalse removes it after 2.5 s.
	/// </summary>
	bool isOnGutter;
	int sparevalue;
	int RoundCount;
	public GameObject PauseButton;

	void Start () {

	}

	void Update () {

		if (GameObject.Find("BowlingBall(Clone)") != null) {

						bool isGutter = GameObject.Find ("BowlingBall(Clone)").GetComponent<BallSwipe> ().isGutterTouch;
			if (isGutter && !isplanEnter) {
				isplanEnter = true;

				SoundManager.GetComponent<SoundManager> ().GutterClickSound ();
					

					// SmoothFollowCSharp holds this ball as its target, so the follow is switched
					// off as the ball is destroyed.
					Destroy(GameObject.Find ("BowlingBall(Clone)"), 0.1f);
			
									MainCam.GetComponent<SmoothFollowCSharp>().enabled=false;

					StartCoroutine (WaitForGutter ());

			// Two-player mode shows its score board after 1.5 s and leaves the manager running.
			// The other modes show the score panel after 1 s and disable the manager now.
			if (Application.loadedLevelName == "2_PlayerMode") {
					
					StartCoroutine(WaitforMessageFalse());

					StartCoroutine (WaitFor2_playerSPanle ());
							} else {
										StartCoroutine(WaitforMessageFalse());
						
										StartCoroutine (WaitForScoreOnGutter ());
					
 										ManagerFalseActivity(); 
									}				
							}
		}
	}

	IEnumerator WaitForGutter () {
		yield return new WaitForSeconds (0.2f);
			if (!isOnGutter) {
					Instantiate (IngameGutterMsg);
					isOnGutter = true;
		}

		Destroy (GameObject.Find ("_TouchManagerUgui(Clone)"));

	}

	IEnumerator WaitFor2_playerSPanle () {
		yield return new WaitForSeconds (1.5f);
		ScoreBPanel_For_2Player.SetActive (true);
		isplanEnter = false;
	}

	/// <summary>
	/// Same as WaitForScore but after 1 s. In GamePlay an odd "RoundCounter" hides the panel image
	/// and children 0–2, and an even one shows the image and children 0 and 1. For example, 3 hides
	/// and 4 shows.
	/// </summary>
	IEnumerator WaitForScoreOnGutter () {
		yield return new WaitForSeconds (1f);
		Score_Panel.SetActive (true);
		PlayerPrefs.SetInt ("PinCount", 0);
		isplanEnter = false;
		
		if (Application.loadedLevelName=="GamePlay") {
			int RoundCount = PlayerPrefs.GetInt ("RoundCounter");
						if (RoundCount % 2 != 0) {
								Score_Panel.GetComponent<Image> ().enabled = false;
								Score_Panel.transform.GetChild (0).gameObject.SetActive (false);
								Score_Panel.transform.GetChild (1).gameObject.SetActive (false);
								Score_Panel.transform.GetChild (2).gameObject.SetActive (false);
						} else {
								Score_Panel.GetComponent<Image> ().enabled = true;
								Score_Panel.transform.GetChild (0).gameObject.SetActive (true);
								Score_Panel.transform.GetChild (1).gameObject.SetActive (true);
						}
				}
	}
	
	IEnumerator WaitforMessageFalse () {
		yield return new WaitForSeconds (2.5f);
		Destroy (GameObject.Find ("gutterCanvas(Clone)"));
		isOnGutter = false;
	}

	/// <summary>
	/// A ball in this trigger ends a normal throw unless BallSwipe reported a gutter touch, which
	/// Update handles instead. The result message comes at 3 s, the ball is destroyed at 4 s and
	/// the score panel appears at 5 s.
	/// </summary>
	void OnTriggerEnter (Collider other) {
					bool isGutter = false;
		if (GameObject.Find ("BowlingBall(Clone)")) {
									isGutter = GameObject.Find ("BowlingBall(Clone)").GetComponent<BallSwipe> ().isGutterTouch;
				}

		if (other.gameObject.tag == "ball"&& !isGutter) {
					PauseButton.GetComponent<Button>().interactable=false;
									isplanEnter = true; 
									Destroy (other.transform.gameObject, 4f);

								StartCoroutine (WaitForSpareStrikeIndiaction ());
								StartCoroutine (WaitForScore ());

								ManagerFalseActivity ();
				if(Application.loadedLevelName=="GamePlay")
				{
				// Until "Achievement9" is set, flags "UsedBall{i}" for the one i in 1–7 equal to
				// "UnlockBall". Other values flag nothing.
				if(PlayerPrefs.GetInt("Achievement9")<1)
				{
					for(int i=1;i<8;i++)
					{
						if(PlayerPrefs.GetInt("UsedBall"+i)<1&&PlayerPrefs.GetInt("UnlockBall")==i)
						{
						PlayerPrefs.SetInt("UsedBall"+i,1);
						}
						
					}	
				}
				}
		}
	}

	/// <summary>
	/// Scene names other than these three disable nothing.
	/// </summary>
	void ManagerFalseActivity () {
		if (Application.loadedLevelName == "2_PlayerMode") {
			GameObject.Find ("TwoPlayerGameManager").GetComponent<TwoPlayerManager> ().enabled = false;
		} else if (Application.loadedLevelName == "GamePlay") {
			 GameObject.Find ("Manager").GetComponent<_GameManager> ().enabled = false;
				GameObject.Find ("Manager").GetComponent<GUIManager> ().enabled = false;
		} else if (Application.loadedLevelName == "AIChallengeMode") {
			GameObject.Find("AIChallengeGameManager").GetComponent<AIChallengeManager>().enabled=false;
				}
	}

	IEnumerator WaitFor () {
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Manager").GetComponent<_GameManager> ().enabled = false;
		GameObject.Find ("Manager").GetComponent<GUIManager> ().enabled = false;	
	}
	
	/// <summary>
	/// After 3 s, picks the message. An odd round with "PinCount" above 9 is a strike. In an even
	/// round, a full count at round 20 is a strike. Otherwise the spare test checks whether the
	/// count covers the pins the previous round left, e.g. sparevalue 7 and PinCount 3 gives 3
	/// &gt;= 10 - 7. Any other count from 1 to 9 shows the pin panel, and 0 shows nothing.
	/// </summary>
	IEnumerator WaitForSpareStrikeIndiaction () {
		yield return new WaitForSeconds (3f);
				RoundCountIndication ();
				int PinCount = PlayerPrefs.GetInt ("PinCount");
			Destroy (GameObject.Find ("_TouchManagerUgui(Clone)"));
				if (RoundCount % 2 != 0 && PinCount > 9) {
				
						SoundManager.GetComponent<SoundManager> ().StrikeSound ();
						Instantiate (StrikeObj);
						StartCoroutine (WaitForMsgFalse());
						}
				if (RoundCount % 2 == 0) {

				TwoPlayerAndAISpare ();
						if (PinCount > 9&&RoundCount==20) {

					StartCoroutine(waitForStrikeMessage());

					StartCoroutine (WaitForMsgFalse());
								} else if (PinCount >= (10 - sparevalue) && sparevalue < 10) {

					StartCoroutine (WaitForSpareMessage());
					
					StartCoroutine (WaitForMsgFalse());
									} else if (PinCount < 10 && PinCount > 0) {
										pinCountMsg ();
											}
							
							} else if (PinCount < 10 && PinCount > 0) {
											pinCountMsg ();
							}
	}
	IEnumerator waitForStrikeMessage () {
		yield return new WaitForSeconds(0.2f);
		Instantiate (StrikeObj);
		SoundManager.GetComponent<SoundManager> ().StrikeSound ();
	}

	IEnumerator WaitForSpareMessage () {
		yield return new WaitForSeconds(0.2f);
		Instantiate (SpareObj);
		SoundManager.GetComponent<SoundManager> ().ClapingSound ();
	}

	/// <summary>
	/// In two-player and AI modes an even "PlayerTurn" reads the AI keys and an odd one the player
	/// keys. The score read is the previous round's, e.g. "RoundCounter" 4 reads "ScoreGetd3".
	/// </summary>
	void TwoPlayerAndAISpare () {
				if (Application.loadedLevelName == "2_PlayerMode" || Application.loadedLevelName == "AIChallengeMode") {
								int PlayerTurn = PlayerPrefs.GetInt ("PlayerTurn");
								if (PlayerTurn % 2 == 0) {
										int RoundCount = PlayerPrefs.GetInt ("AIRoundCounter");
										sparevalue = PlayerPrefs.GetInt ("AIScoreGetd" + (RoundCount - 1));
								} else {
										int RoundCount = PlayerPrefs.GetInt ("RoundCounter");
										sparevalue = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1));
								}
				} else {
						int RoundCount = PlayerPrefs.GetInt ("RoundCounter");
						sparevalue = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1));
				}
	}
	/// <summary>
	/// Uses the same turn rule to fill the RoundCount field for the strike test.
	/// </summary>
	void RoundCountIndication () {
				if (Application.loadedLevelName == "2_PlayerMode" || Application.loadedLevelName == "AIChallengeMode") {
						int PlayerTurn = PlayerPrefs.GetInt ("PlayerTurn");
						if (PlayerTurn % 2 == 0) {
								RoundCount = PlayerPrefs.GetInt ("AIRoundCounter");
						} else {
								RoundCount = PlayerPrefs.GetInt ("RoundCounter");
						}
			 	} else {
						RoundCount = PlayerPrefs.GetInt ("RoundCounter");
				}
	}

/// <summary>
/// Shows "PIN" for a count of 1 and "PINS" otherwise, then hides the panel after 1.5 s. In AI mode
/// it also hides the HUD and both colour balls.
/// </summary>
void pinCountMsg () {
	if(Application.loadedLevelName=="AIChallengeMode")
	{
		HudPanel.SetActive(false);
		colourBall1.SetActive(false);
		colourBall2.SetActive(false);
	}
			int pincount = PlayerPrefs.GetInt ("PinCount");
			SoundManager.GetComponent<SoundManager> ().AlertTone ();
					pinPanale.SetActive (true);
						if (pincount < 2) {
								pintext.text = "PIN";
						} else {
								pintext.text = "PINS";
							
						}
				PinCountNumber.text = "" + pincount;
				StartCoroutine (WaitForPinMsgfalse ());
	}

	/// <summary>
	/// The delayed strike and spare messages appear at 0.2 s, so they stay about 1.7 s.
	/// </summary>
	IEnumerator WaitForMsgFalse () {
		yield return new WaitForSeconds (1.9f);
		Destroy (GameObject.Find ("SpareCanvas(Clone)"));
		Destroy (GameObject.Find ("StrikeCanvas(Clone)"));
	}

	IEnumerator WaitForPinMsgfalse () {
		yield return new WaitForSeconds (1.5f);
		pinPanale.SetActive (false);
	}

	/// <summary>
	/// Zeroes "PinCount" for the next throw.
	/// </summary>
	IEnumerator WaitForScore () {
							yield return new WaitForSeconds (5f);
		Score_Panel.SetActive (true);
		
		PlayerPrefs.SetInt ("PinCount", 0);
		isplanEnter = false;

		if (Application.loadedLevelName=="GamePlay") {
			int RoundCount = PlayerPrefs.GetInt ("RoundCounter");
					if (RoundCount % 2 != 0) {
							Score_Panel.GetComponent<Image> ().enabled = false;
							Score_Panel.transform.GetChild (0).gameObject.SetActive (false);
							Score_Panel.transform.GetChild (1).gameObject.SetActive (false);
							Score_Panel.transform.GetChild (2).gameObject.SetActive (false);
					} else {
							Score_Panel.GetComponent<Image> ().enabled = true;
							Score_Panel.transform.GetChild (0).gameObject.SetActive (true);
							Score_Panel.transform.GetChild (1).gameObject.SetActive (true);
					}
		}

		}
}
