/*
 * Runs one turn of the two-player bowling scene. Each time the object is enabled it resets the
 * countdown and HUD, reads whose turn it is and both scores from PlayerPrefs, and keeps or
 * rebuilds the pin set. It then sizes the power slider from the unlocked power level and, after a
 * one-second delay, spawns a ball with the unlocked texture, mass and trail. Update counts the
 * timer down only while a ball exists and the ball-change panel is closed. At zero it removes the
 * ball, input canvas and HUD and shows the score board three seconds later. Turn parity (even
 * turns use the "AI" keys) decides which counters and indicators are used.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Global manager that controls all the two player gameMode scene .
/// </summary>


public class TwoPlayerManager : MonoBehaviour {
	public GameObject PinSetPrefeb,BallPrefeb;
	public GameObject PowerSlideObj;
	private int playerTurnIndex;
	private int RoundCount;
	private GameObject ball;
	public Slider PowerSlider;
	private Vector3 pos;
	private Vector3 BallPos;
	private GameObject Ball;
	/// <summary>
	/// Makes sure PinInstantiateForEachTurn builds a fresh pin set at most once per enable;
	/// OnEnable clears it before PlayersRoundTurn runs.
	/// </summary>
	private bool isdate = false;
	public Texture[] ballTexture;
	public GameObject ballChangePanel;
	private int Count = 1;
	public Material BtnHigh;
	public GameObject pause;
	public GameObject[] ballTrailPrefeb;
	public GameObject BallChangeBtn;
	private float Powerindex;
	public GameObject[] FillAreaObj;
	public GameObject Pow_slider;
	public RectTransform[] SliderRect;
	public GameObject PauseBtn, PinColum;
	public GameObject sliderBackGround;
	public Sprite[] SliderBgSprite;
	public GameObject HudPanel;
	// Time variables
	public Text timerLabel;
	
	public Text playerOneScore, PlayerTwoScore;
	public float time;
	public GameObject TimeUpMessage,ScoreBoardPanle;
	public GameObject[] TurnBallIndicator;

	public GameObject BallControlerCanvasPanle;
	

	public GameObject SoundManager;
	 public GameObject maincam;
	void Start () 
	{


		
	}



	void OnEnable()
	{     

		// One extra second lets the display start at 30 after truncation: after the first frame,
		// time is about 30.98, which becomes 30.
		time = 30f + 1f; 
		HudPanel.SetActive(true);

		// Shows zeros until Update starts counting, which waits for WaitForBall to assign Ball.
		timerLabel.text = string.Format("{0:00} : {1:00} : {2:00}",0 , 0,0);	
		
		timerLabel.color = Color.yellow;
		
		

		PauseBtn.SetActive(true);
		PinColum.SetActive(true);



		playerOneScore.text = string.Empty + PlayerPrefs.GetInt("LBoard_score");
		PlayerTwoScore.text = string.Empty + PlayerPrefs.GetInt("AILBoard_score");
		
		isdate = false;
		

			// PowerSliderChange sets maxValue and stores the slider's current value before
			// PowerSliderBarStatus assigns the level's starting value.
			PlayersRoundTurn();
			 PowerSliderChange();
			 PowerSliderBarStatus();
			//Initiating Pin and Ball
			
			StartCoroutine(WaitForBall());
		BallChangeBtn.SetActive(true);
		 playerNameScoreHighlight();

	}




	/// <summary>
	/// To differenciate the script on 2 player turn 
	/// select currently active player  name text and score
	/// and disable  the other player
	/// </summary>
	

   void playerNameScoreHighlight()
	{
		playerTurnIndex = PlayerPrefs.GetInt("PlayerTurn");
		// Even PlayerTurn lights indicator 1 and odd lights indicator 0; for example, turn 3
		// lights indicator 0.
		if(playerTurnIndex % 2 == 0)
		{
			TurnBallIndicator[1].SetActive(true);
			TurnBallIndicator[0].SetActive(false);
			
		}
		else
		{
			TurnBallIndicator[0].SetActive(true);
			TurnBallIndicator[1].SetActive(false);
		}
		
		
	}
	void Update()
	{
		// Ball is null for the first second after enable, and IsballChange is true while the
		// ball-change panel is open, so the countdown is held in both cases.
		if (Ball != null && time > 0f && IsballChange == false) 
		{
			time -= Time.deltaTime;
			// Time is truncated to whole seconds before splitting: 75.4 becomes 75, giving 0
			// hours, 1 minute and 15 seconds.
			float hours = (int)time / 60 / 60;
			float minutes = (int)time / 60 % 60;
			float seconds = (int)time % 60;
			
			timerLabel.text = string.Format("{0:00} : {1:00} : {2:00}", hours, minutes, seconds);
			//Red text change before final 11 secs
			if(time <=11f)
			{
                		
                		timerLabel.color = Color.red;
			}
			// Runs once, because on the next frame time > 0 fails and the destroyed Ball compares
			// equal to null.
			if( time <= 0f)
				OnTimeUpCall();
		}

	}


	/// <summary>
	/// Waiting for score board panel to be actived
	/// </summary>
	/// <returns>The for score board.</returns>
#region Coroutine


	IEnumerator WaitForScoreBoard()
	{
		yield return new WaitForSeconds(3f);
		ScoreBoardPanle.SetActive(true);
	}
#endregion


#region Score Board function
	/// <summary>
	/// Times up function.
	/// </summary>
void OnTimeUpCall()
	{
	// Removes the spawned touch-input canvas by its clone name so no swipe input remains after
	// time is up.
	if(GameObject.Find("_TouchManagerUgui(Clone)")) {

					Destroy (GameObject.Find("_TouchManagerUgui(Clone)"));
				}
		TimeUpMessage.SetActive(true);
		BallChangeBtn.SetActive(false);
		HudPanel.SetActive(false);


		PauseBtn.SetActive(false);
		PinColum.SetActive(false);
		PowerSlideObj.SetActive(false);
				
				Destroy (GameObject.Find("BowlingBall(Clone)"));

				// Camera following stops here and is turned back on by BallInstantiate when the
				// next ball spawns.
				maincam.GetComponent<SmoothFollowCSharp> ().enabled = false;
				Destroy(GameObject.Find("shadow(Clone)"));
		StartCoroutine(WaitForScoreBoard());
	
	}

#endregion

	#region Pause and BallChange button callback functions


/// <summary>
/// On clicked and stops the time
/// </summary>
public void OnPauseClick()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		// The highlight material is cleared again by waitPause after 0.1 seconds.
		PauseBtn.animation.Play("profile");
		PauseBtn.GetComponent<Image>().material = BtnHigh;
		StartCoroutine(waitPause());



	}
	IEnumerator waitPause(){
			yield return new WaitForSeconds(0.1f);
		SoundManager.GetComponent<SoundManager>().AlertTone();
			pause.SetActive (true);

     

		PauseBtn.GetComponent<Image>().material = null;


		yield return new WaitForSeconds(1.0f);
			// WaitForSeconds runs on scaled time, so both waits must finish before timeScale is
			// set to 0. If the pause panel began closing within that second, time is not frozen.
			if(!pause.GetComponent<PauseScript>().isClosing) Time.timeScale=0;
			
	}
	
/// <summary>
/// OnClicked of ball change button deactive
/// and raycast ball property used in balll swipe script
/// </summary>
	private bool IsballChange = false;
	/// <summary>
	/// Toggles on the panel's active state. Opening blocks swiping and holds the timer; closing
	/// plays the out animation and restores both. A ball named "BowlingBall(Clone)" must exist.
	/// </summary>
	public void BallChange()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		if(ballChangePanel.activeSelf == true)
		{
			BallChangeBtn.GetComponent<Animator>().Play("BallChangeButtonOut");
			StartCoroutine(PanelOut());
			//Balll Change ready in Ball swipe script
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = true;
			IsballChange = false;
		}
		else if(ballChangePanel.activeSelf == false)
		{
			BallChangeBtn.GetComponent<Animator>().Play("BallChangeButtonIn");
			ballChangePanel.SetActive(true);
			SoundManager.GetComponent<SoundManager>().AlertTone();
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = false;
			IsballChange = true;
		}
	}


	IEnumerator PanelOut()
	{
		yield return new WaitForSeconds(0.0f);
		ballChangePanel.GetComponent<Animator>().Play("IngameBallChangeOut");
		// The 0.51-second wait lets the out animation play before deactivating. The panel stays
		// active during that time, so another click takes the closing branch again.
		yield return new WaitForSeconds(0.51f);
		ballChangePanel.SetActive(false);

	}
	#endregion
	/// <summary>
	/// Waiting for Ball abd pin instantiate .
	/// </summary>
	/// <returns>The for ball.</returns>
	IEnumerator WaitForBall()
	{

	            // The ball, input canvas and trail only appear after this one-second delay, and
	            // the timer only starts counting then.
	            yield return new WaitForSeconds(1f);


		BallInstantiate();
				if(GameObject.Find("_TouchManagerUgui(Clone)")) {

					Destroy (GameObject.Find("_TouchManagerUgui(Clone)"));
				}
	
		//To prevent multiple inputmanager while pressing back button
		Instantiate(BallControlerCanvasPanle);
		// Needs Ball to be already assigned by BallInstantiate above.
		BallMassAndTexture();
		//To point  main camera
		BallPos = Ball.transform.position;

        //Instantiate ballTrail
		int trailCount = PlayerPrefs.GetInt("UnlockTrail");
        // UnlockTrail is read as 1-based: a stored 2 picks ballTrailPrefeb[1], so the value must
        // lie between 1 and the array length.
        GameObject ballTrail = Instantiate(ballTrailPrefeb[trailCount - 1]) as GameObject;
        // Parenting makes the trail move with the ball and be destroyed along with it.
        ballTrail.transform.parent = Ball.transform;
		//Activate the power slider object
		PowerSlideObj.SetActive(true);
	}

#region Initiate and Customize Ball
	/// <summary>
	/// Changing customized ball values mass, position , movement
	/// </summary>

	void BallMassAndTexture()
	{
		//Changing ball Texture
		int ballSelection = PlayerPrefs.GetInt("UnlockBall");
		// Values 1 to 7 pick texture index value minus one with a fixed mass; for example, 3 gives
		// ballTexture[2] and mass 8. Any other value, including the unset 0, falls back to the
		// first texture and mass 12.
		switch(ballSelection)
		{
		case 1:
			Ball.renderer.material.mainTexture = ballTexture[0];
			Ball.rigidbody.mass = 12f;
			break;
		case 2: 
			Ball.renderer.material.mainTexture = ballTexture[1];
			Ball.rigidbody.mass = 6f;
			break;
		case 3:
			Ball.renderer.material.mainTexture = ballTexture[2];
			Ball.rigidbody.mass = 8f;
			break;
		case 4:
			Ball.renderer.material.mainTexture = ballTexture[3];
			Ball.rigidbody.mass = 10f;
			break;
		case 5:
			Ball.renderer.material.mainTexture = ballTexture[4];
			Ball.rigidbody.mass = 14f;		
			break;
		case 6:
			Ball.renderer.material.mainTexture = ballTexture[5];
			Ball.rigidbody.mass = 15f;
			break;
		case 7:
			Ball.renderer.material.mainTexture = ballTexture[6];
			Ball.rigidbody.mass = 16f;
			break;
		default:
			Ball.renderer.material.mainTexture = ballTexture[0];
			Ball.rigidbody.mass = 12f;
			break;
		}
	}
	#endregion

#region Pin and Ball Instantiate
/// <summary>
/// Playerses the round turn.
/// </summary>
	void PlayersRoundTurn()
	{
		 playerTurnIndex = PlayerPrefs.GetInt("PlayerTurn");
		// Even turns read AIRoundCounter and odd turns read RoundCounter.
		// PinInstantiateForEachTurn reuses the playerTurnIndex set here to choose its key prefix.
		if(playerTurnIndex % 2 == 0)
		{
			RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
			PinInstantiateForEachTurn();
		}
		else
		{
			RoundCount = PlayerPrefs.GetInt("RoundCounter");
			PinInstantiateForEachTurn();
		}
	}




/// <summary>
/// Pins instantiate for each turn.
/// </summary>
	void PinInstantiateForEachTurn()
	{
		// A positive flag at index 19 or 20 of the current player's strike keys adds one each to
		// RoundCount, shifting its parity; for example, 18 with a flag at 19 becomes 19, which is
		// odd.
		if(PlayerPrefs.GetInt((playerTurnIndex % 2 == 0 ? "AIStrikeIndication" : "StrikeIndication") + 19) > 0)
				{RoundCount = RoundCount + 1;}
		if(PlayerPrefs.GetInt((playerTurnIndex % 2 == 0 ? "AIStrikeIndication" : "StrikeIndication") + 20) > 0)
				{RoundCount = RoundCount + 1;}

		// An even count keeps the standing pin set and only moves it to a fixed position, so
		// "Bowling_AllPin2(Clone)" must exist. An odd count replaces it with a fresh prefab.
		if(RoundCount % 2 == 0)
		{
					GameObject.Find("Bowling_AllPin2(Clone)").transform.position = new Vector3 (-61.189f,0.773f,24.848f);
		}
		else
		{

			if(isdate == false)
			
			{
				Destroy(GameObject.Find("shadow(Clone)"));
				// Loops i from 1 to 10, removing PinShadow1 through PinShadow10.
				for(int i=1;i<11;i++)
				{
					
					Destroy(GameObject.Find("PinShadow" + i));
				}

				Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
				GameObject pinSetNew = Instantiate(PinSetPrefeb) as GameObject;
				isdate = true;
			}

		}
	}
	#endregion

#region Instantiate Ball

/// <summary>
/// Ball the ball instantiate after destroying old ball.
/// </summary>
	void BallInstantiate()
	{

		// The old shadow and ball are removed before spawning, so later lookups by
		// "BowlingBall(Clone)" target one ball.
		Destroy(GameObject.Find("shadow(Clone)"));
		Destroy (GameObject.Find ("BowlingBall(Clone)"));
			Ball = Instantiate (BallPrefeb) as GameObject;
		maincam.GetComponent<SmoothFollowCSharp> ().enabled = true;
		 
		// Pausing is re-enabled once a ball exists.
		PauseBtn.GetComponent<Button> ().interactable = true;


	}
#endregion

#region Power Slider customization
/// <summary>
/// Powers the slider change. Player level indicated by ponit
/// </summary>
	public void PowerSliderChange()
	{

		int unLockPoints = PlayerPrefs.GetInt("UnlockPower");
		// Levels 1, 2 and 3 give maxValue 0.6, 0.8 and 1. Any other value leaves maxValue
		// unchanged.
		switch(unLockPoints)
		{
			case 1:

				PowerSlider.maxValue = 0.6f;
			break;
			case 2: 
				PowerSlider.maxValue = 0.8f;
			break;
			case 3:
				PowerSlider.maxValue = 1f;
			break;

		}
		// Stored truncated to an int, so a value of 0.6 is saved as 6.
		Powerindex = PowerSlider.value * 10;

		PlayerPrefs.SetInt("PowerSliderValue",(int)Powerindex);
	}
	void PowerSliderBarStatus()
	{
		int unLockPoints = PlayerPrefs.GetInt("UnlockPower");
		// For the same levels, this picks the background sprite, the fill area and fill rect, and
		// sets the slider to that level's maximum. Values outside 1 to 3 change nothing.
		switch(unLockPoints)
		{
		case 1:
			sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[0];
			PowerSlider.value = 0.6f;
			FillAreaObj[0].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[0];
			
			break;
		case 2: 
			sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[1];
			PowerSlider.value = 0.8f;
			FillAreaObj[1].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[1];
			break;
		case 3:
			sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[2];
			PowerSlider.value = 1f;
			FillAreaObj[2].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[2];
			break;
			
		}
	}
	#endregion
}
