/*
 * Runs one throw of a bowling challenge between a player and a computer-driven bowler, with both
 * sides' progress held in PlayerPrefs. Enabling the component starts a 30-second countdown, and
 * one second later WaitForBall spawns the ball, styles it from UnlockBall and UnlockTrail and sets
 * up input for the side whose turn it is. An even PlayerTurn picks the AI side: the rack is
 * prepared from AIRoundCounter and WaitJoyStickMove throws the ball by itself with a randomised
 * force. An odd one uses RoundCounter, shows the power slider and spawns touch controls. When the
 * countdown in Update runs out, OnTimeUpCall clears the scene and shows the score board.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
public class AIChallengeManager : MonoBehaviour {
	public GameObject PinSetPrefeb;
	public GameObject BallPrefeb;
	public GameObject PowerSlideObj;
	/// <summary>
	/// Parity of PlayerTurn; PinInstantiateForEachTurn relies on PlayersRoundTurn having set it
	/// first.
	/// </summary>
	int playerTurnIndex;
	int RoundCount;
	GameObject ball;
	public Slider PowerSlider;
	Vector3 pos;
	Vector3 BallPos;
	/// <summary>
	/// The ball spawned by BallInstantiate; the countdown in Update only runs while it exists, so
	/// destroying it in OnTimeUpCall also stops the timer.
	/// </summary>
	GameObject Ball;
	/// <summary>
	/// Set once a fresh pin set has been spawned, so this happens at most once per enable; OnEnable
	/// clears it.
	/// </summary>
	bool isdate;
	public Texture[] ballTexture;
	public GameObject ballChangePanel;

	public Material BtnHigh;

	public GameObject pause;
	public GameObject[] ballTrailPrefeb;
	public GameObject BallChangeBtn;
	float Powerindex;

	public GameObject[] FillAreaObj;
	public GameObject Pow_slider;

	public RectTransform[] SliderRect;
	public GameObject PauseBtn;
	public GameObject PinColum;
	public GameObject sliderBackGround;

	public Sprite[] SliderBgSprite;

	public Button PausedButton;
	public Button BallChangeButton;
	public Slider PowerSlider1;

	public float time;
	public GameObject HudPanel;
	public Text timerLabel;
	public GameObject TimeUpMessage;
	public GameObject ScoreBoardPanle;
	public GameObject BallControlerCanvasPanle;
	public GameObject[] TurnBallIndicator;
	public Vector3[] AIBallPosition;
	int ballforce;
	/// <summary>
	/// Random power step for the AI throw, multiplied by 450 and added to ballforce.
	/// </summary>
	int powerslidecvalue;
	public GameObject BallCurvePlane;
	public GameObject SoundManager;
	int Count=1;
	public GameObject Maincam;
	/// <summary>
	/// True while the ball change panel is open; the countdown pauses until the panel is closed
	/// again.
	/// </summary>
	bool IsballChange;
	// Use this for initialization
	void Start () {


	}

	void OnEnable () {
		// Each enable gives the turn a fresh 30-second limit; the label starts at zeros in yellow,
		// and Update turns it red at 11 seconds or less.
		time = 30;
		HudPanel.SetActive(true);
		timerLabel.text = string.Format (
			"{0:00} : {1:00} : {2:00}",0,0,0);
		timerLabel.color=Color.yellow;
		PauseBtn.SetActive(true);
		PinColum.SetActive(true);
		isdate = false;
		// WaitForBall only assigns Ball after one second, so the AI throw's first two-second wait
		// ends after the ball exists.
		StartCoroutine(WaitForBall());
		playerNameScoreHighlight();

	}

	void playerNameScoreHighlight()
	{
		playerTurnIndex = PlayerPrefs.GetInt("PlayerTurn");
		// Even turns belong to the AI: the ball change button is hidden and the throw is scripted.
		// Odd turns show the slider for the unlocked power tier and allow a ball change.
		if (playerTurnIndex % 2 == 0){
			TurnBallIndicator[1].SetActive(true);
			TurnBallIndicator[0].SetActive(false);
			BallCurvePlane.SetActive(true);
			PlayersRoundTurn();
			BallChangeBtn.SetActive(false);
			StartCoroutine(WaitJoyStickMove());
		}
		else {
			TurnBallIndicator[0].SetActive(true);
			TurnBallIndicator[1].SetActive(false);
			BallCurvePlane.SetActive(false);
			PlayersRoundTurn();
			// PowerSliderChange stores the slider's current value before PowerSliderBarStatus
			// moves it to the tier maximum.
			PowerSliderChange();
			PowerSliderBarStatus();
			BallChangeBtn.SetActive(true);
		}

	}


	IEnumerator WaitJoyStickMove()
	{


		yield return new WaitForSeconds(2);

		Vector3 ballpoistionsv = Ball.transform.position;
		// With integer arguments, Random.Range excludes its upper bound, so any entry of
		// AIBallPosition can be picked.
		Vector3 AIBallPositionsv = AIBallPosition[UnityEngine.Random.Range(0,AIBallPosition.Length)];


		// Interpolating at 0.5 puts the ball halfway between its spawn point and the chosen spot,
		// which varies the AI's line.
		Ball.transform.position = Vector3.Lerp (ballpoistionsv, AIBallPositionsv, 0.5f);
		Ball.transform.Rotate (Vector3.down * Time.deltaTime);


		yield return new WaitForSeconds(2);

		SoundManager.GetComponent<SoundManager>().BallThrowSoundOne();
		Ball.rigidbody.useGravity=true;
		PowerSliderValueForAIball ();
		BallPowerSetToMassForAIBall();
		// Example: UnlockPower 2 and AISkilValue 60 give a step from 4 to 8. A step of 6 with
		// UnlockBall 3 gives a force of 6 * 450 + 3500 = 6200.
		float val =powerslidecvalue * 450 + ballforce;
		Ball.rigidbody.AddRelativeForce(Vector3.forward * val);

		Ball.transform.Rotate (new Vector3 (20, 0, 0) * Time.deltaTime * 15,Space.World);

	}

	/// <summary>
	/// Picks the AI's power step from the unlocked tier, and an AISkilValue above 50 raises the
	/// lower bound. Because the upper bound is exclusive, tier 1 gives 1-6 or 4-6, tier 2 gives 1-8
	/// or 4-8, and tier 3 gives 1-10 or 5-10. Any other tier leaves the previous value, which
	/// starts at 0.
	/// </summary>
	void PowerSliderValueForAIball()
	{
		int powerStatus = PlayerPrefs.GetInt ("UnlockPower");
		int AISkillint = PlayerPrefs.GetInt ("AISkilValue");
		switch (powerStatus) 
		{
		case 1:

			if(AISkillint <=50)
			{   
				powerslidecvalue = UnityEngine.Random.Range(1, 7);
			}
			else
			{
				powerslidecvalue = UnityEngine.Random.Range(4, 7);
			}
			break;

		case 2:
			if(AISkillint <=50)
			{   
				powerslidecvalue = UnityEngine.Random.Range(1, 9);
			}
			else
			{
				powerslidecvalue = UnityEngine.Random.Range(4, 9);
			}
			break;

		case 3:
			if(AISkillint <=50)
			{   
				powerslidecvalue = UnityEngine.Random.Range(1, 11);
			}
			else
			{
				powerslidecvalue = UnityEngine.Random.Range(5, 11);
			}
			break;


		}
	}

	/// <summary>
	/// Maps UnlockBall 1 to 7 to the AI's base force. Unlike BallMassAndTexture there is no
	/// default, so any other value keeps the last force, which starts at 0.
	/// </summary>
	void BallPowerSetToMassForAIBall()
	{
		int ballstatus = PlayerPrefs.GetInt ("UnlockBall");
		switch (ballstatus) {



		case 1:
			ballforce =5700;
			break;

		case 2:

			ballforce =1800;
			break;



		case 3:

			ballforce =3500;
			break;


		case 4:

			ballforce =4450;
			break;


		case 5:

			ballforce =7500;
			break;


		case 6:
			
			ballforce =8000;
			break;

		case 7:
			
			ballforce =8400;
			break;
			
			
		}
	}

	public void OnPauseClick()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		PauseBtn.animation.Play("profile");
		PauseBtn.GetComponent<Image>().material = BtnHigh;
		StartCoroutine (waitPause());

	}


	/// <summary>
	/// After 0.1 seconds this shows the pause panel and clears the button highlight. A second later
	/// it sets a time scale of 0 unless the panel's PauseScript reports it is closing. With the
	/// time scale at 0, Time.deltaTime is 0, so the countdown and any scaled WaitForSeconds halt.
	/// </summary>
	IEnumerator waitPause()
	{
		
		yield return new WaitForSeconds(0.1f);
		SoundManager.GetComponent<SoundManager>().AlertTone();
		pause.SetActive(true);
		PauseBtn.GetComponent<Image>().material = null;
		yield return new WaitForSeconds(1);
		if(!pause.GetComponent<PauseScript>().isClosing) Time.timeScale=0;
	}

	/// <summary>
	/// Opening the panel blocks swiping on the spawned ball and pauses the countdown. Closing it
	/// plays the out animations, allows swiping again and resumes the countdown.
	/// </summary>
	public void BallChange()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		if (ballChangePanel.activeSelf) 
		{
			BallChangeBtn.GetComponent<Animator>().Play("BallChangeButtonOut");
			StartCoroutine(PanelOut());
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = true;
			IsballChange=false;
		
		}
		else if(!ballChangePanel.activeSelf) {
			BallChangeBtn.GetComponent<Animator>().Play("BallChangeButtonIn");
			ballChangePanel.SetActive (true);
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = false;
			IsballChange=true;
		
		}

	}
	IEnumerator PanelOut()
	{
		yield return new WaitForSeconds(0);
		ballChangePanel.GetComponent<Animator>().Play("IngameBallChangeOut");
		// The 0.51-second wait lets the out animation play before the panel is deactivated.
		yield return new WaitForSeconds(0.51f);
		ballChangePanel.SetActive (false);
	}
	IEnumerator WaitForBall()
	{
		yield return new WaitForSeconds(1);
		BallInstantiate();
		BallMassAndTexture();
		BallPos = Ball.transform.position;

		// UnlockTrail is used one-based, so it must lie between 1 and the length of
		// ballTrailPrefeb.
		int trailCount = PlayerPrefs.GetInt ("UnlockTrail");
		GameObject ballTrail = Instantiate(ballTrailPrefeb[trailCount-1]) as GameObject;
		ballTrail.transform.parent = Ball.transform;
		playerTurnIndex = PlayerPrefs.GetInt("PlayerTurn");
		// Any old touch manager clone is removed for both sides. Only the player's side shows the
		// power slider and spawns new controls.
		if (playerTurnIndex % 2 == 0) 
		{
			PowerSlideObj.SetActive(false);
			Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
		}
		else 
		{
			PowerSlideObj.SetActive(true);
			Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
			Instantiate (BallControlerCanvasPanle);
		}
	}

	/// <summary>
	/// UnlockBall value n uses ballTexture[n - 1] plus a fixed mass. Any value outside 1 to 7,
	/// including 0 for a missing key, falls back to the first ball with mass 12.
	/// </summary>
	void BallMassAndTexture()
	{
		int ballstatus = PlayerPrefs.GetInt ("UnlockBall");
		switch (ballstatus) 
		{

		case 1:
			Ball.renderer.material.mainTexture =ballTexture[0];
			Ball.rigidbody.mass =12f;
			break;

		case 2:
			Ball.renderer.material.mainTexture =ballTexture [1];
			Ball.rigidbody.mass =6f;
			break;		

		case 3:
			Ball.renderer.material.mainTexture =ballTexture [2];
			Ball.rigidbody.mass =8f;
			break;		

		case 4:
			Ball.renderer.material.mainTexture =ballTexture [3];
			Ball.rigidbody.mass =10f;
			break;		


		case 5:
			Ball.renderer.material.mainTexture =ballTexture [4];
			Ball.rigidbody.mass =14f;
			break;		


		case 6:
			Ball.renderer.material.mainTexture =ballTexture [5];
			Ball.rigidbody.mass =15f;
			break;		
		case 7:
			Ball.renderer.material.mainTexture =ballTexture [6];
			Ball.rigidbody.mass =16f;
			break;		
		default:
			Ball.renderer.material.mainTexture =ballTexture[0];
			Ball.rigidbody.mass =12f;
			break;
		}
	}


	void PlayersRoundTurn()
	{
		playerTurnIndex = PlayerPrefs.GetInt("PlayerTurn");

		if (playerTurnIndex % 2 == 0) 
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
	void PinInstantiateForEachTurn()
	{



		// Concatenating a string and an int gives keys such as StrikeIndication19. A set flag for
		// 19 or for 20 each adds one to the round, which changes the parity test below.
		if (PlayerPrefs.GetInt ((playerTurnIndex % 2 == 0 ? "AIStrikeIndication" : "StrikeIndication") + 19) > 0) {
			RoundCount++;
		}

		if (PlayerPrefs.GetInt ((playerTurnIndex % 2 == 0 ? "AIStrikeIndication" : "StrikeIndication") + 20) > 0) {
			RoundCount++;
		}



		// An even round reuses the existing pin set and only moves it back into place. An odd
		// round removes the ten pin shadows and the old set, then spawns a new rack. Example:
		// RoundCount 20 with both flags set becomes 22 and keeps the set; with only the 19 flag it
		// becomes 21 and racks anew.
		if (RoundCount % 2 == 0) 
		{ 
			GameObject.Find("Bowling_AllPin2(Clone)").transform.position = new Vector3 (-61.189f, 0.773f, 24.848f);
		} 
		else if(!isdate)
		{ 
			for (int i=1;i<11;i++)
			{
				Destroy(GameObject.Find("PinShadow"+i));
			}



			Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
			GameObject go = Instantiate(PinSetPrefeb) as GameObject;
			isdate = true;
		}
	}






	void Update () {

		if (Ball != null) {
			// The countdown stops when there is no ball, when the ball change panel is open, and
			// once time reaches 0, so OnTimeUpCall fires only once per enable.
			if ((time > 0) && !IsballChange) 
			{
				time -= Time.deltaTime;
				// Integer division splits the whole seconds into three fields. For time 25.4 they
				// are 0, 0 and 25, shown as 00 : 00 : 25; within 30 seconds only the last field
				// changes.
				float minutes = (int)time / 60 / 60;
				float seconds = (int)time / 60 % 60;
				float fractions = (int)time % 60;
				timerLabel.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fractions);
				if (time <= 11) {
					timerLabel.color = Color.red;
				}
				if (time <= 0) {
					OnTimeUpCall ();

				}
			}
		}
	}
	/// <summary>
	/// Hides the HUD and controls, destroys the ball and its shadow, stops the camera follow and
	/// shows the score board three seconds later.
	/// </summary>
	void OnTimeUpCall()
	{
		TimeUpMessage.SetActive(true);
		Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
		BallChangeBtn.SetActive(false);
		HudPanel.SetActive(false);
		PauseBtn.SetActive(false);
		PinColum.SetActive(false);
		PowerSlideObj.SetActive(false);
		Destroy(GameObject.Find("BowlingBall(Clone)"));
		Maincam.GetComponent<SmoothFollowCSharp>().enabled=false;
		Destroy(GameObject.Find("shadow(Clone)"));
		StartCoroutine (WaitForScoreBoard());

	}
	IEnumerator WaitForScoreBoard()
	{
		yield return new WaitForSeconds(3);
		ScoreBoardPanle.SetActive(true);
	}
	void BallInstantiate() 
	{
		// Leftover ball and shadow clones are removed by name before spawning, so earlier clones
		// do not pile up.
		Destroy(GameObject.Find("shadow(Clone)"));
		Destroy(GameObject.Find("BowlingBall(Clone)"));
		Ball = Instantiate(BallPrefeb) as GameObject;
		Maincam.GetComponent<SmoothFollowCSharp>().enabled=true;
		PausedButton.interactable=true;
	
	
	}


	/// <summary>
	/// Caps the slider at 0.6, 0.8 or 1 for UnlockPower 1 to 3. It stores the current value times
	/// ten, truncated, in PowerSliderValue; for example, 0.75 becomes 7.
	/// </summary>
	public void PowerSliderChange()
	{
		int powerSta =PlayerPrefs.GetInt ("UnlockPower");
		switch (powerSta) {
		case 1:
			PowerSlider.maxValue=0.6f;
			break;
		case 2:
			PowerSlider.maxValue=0.8f;
			break;
		case 3:
			PowerSlider.maxValue=1;
			break;

		}
		Powerindex = PowerSlider.value *10;
		PlayerPrefs.SetInt("PowerSliderValue",(int)Powerindex );
	}

	/// <summary>
	/// Styles the slider for the unlocked tier and starts it at that tier's maximum, matching the
	/// cap from PowerSliderChange. Tier values outside 1 to 3 change nothing.
	/// </summary>
	void PowerSliderBarStatus()
	{
		int powerStatus = PlayerPrefs.GetInt ("UnlockPower");
		switch (powerStatus) {

		case 1:
			sliderBackGround.GetComponent<Image>().sprite=SliderBgSprite[0];
			PowerSlider.value =0.6f;
			FillAreaObj[0].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[0];
			break;


		case 2:
			sliderBackGround.GetComponent<Image>().sprite=SliderBgSprite[1];
			PowerSlider.value =0.8f;
			FillAreaObj[1].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[1];
			break;


		case 3:
			sliderBackGround.GetComponent<Image>().sprite=SliderBgSprite[2];
			PowerSlider.value =1f;
			FillAreaObj[2].SetActive(true);
			Pow_slider.GetComponent<Slider>().fillRect = SliderRect[2];
			break;

		}

	}
}
