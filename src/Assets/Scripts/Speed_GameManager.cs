/*
 * Starts each throw when enabled. It adds the last throw's PinCount to the stored score and shows
 * the total, places a fresh pin set, and 0.7 s later spawns the ball with the player's unlocked
 * trail, texture and mass. SpeedSliderActivity and Startscreen drive it by toggling its enabled
 * flag, so OnEnable, not Start, is the entry point. It also handles the pause button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Speed_GameManager : MonoBehaviour {

	public GameObject PinSetPrefeb;
	public GameObject BallPrefeb;
	private int RoundCount;
	private int FrameCount;
	private int PinsCounting;
	private GameObject pin;
	private int scoreget1;
	private int score;
	public Text scoregett;
	public Material BtnHigh;
	public GameObject PausedButton;
	public GameObject pause;
	public Texture[] ballTexture;
	public GameObject[] ballTrailPrefeb;
	private GameObject ball;
	public GameObject BallControlerCanvasPanle;
	public GameObject Sound;
	public GameObject timescript;
	public GameObject MainCam;
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		PausedButton.GetComponent<Button>().interactable = true;
		scoreget1 = PlayerPrefs.GetInt("score");
		// Example: a stored score of 23 and PinCount of 7 display and save 30. PinCount itself is
		// left as it is; SpeedSliderActivity clears it later.
		int scoreget2 = scoreget1 + PlayerPrefs.GetInt("PinCount");
		scoregett.text = ""+scoreget2;
		PlayerPrefs.SetInt("score", scoreget2);
		// FrameCount is 0 only on this component's first enable, so the frame and round counters
		// are reset to 1 once; later enables read the saved values.
		if(FrameCount <= 0){
			PlayerPrefs.SetInt("FrameCounter", 1);
			PlayerPrefs.SetInt("RoundCounter", 1);
		}
		RoundCount = PlayerPrefs.GetInt("RoundCounter");
		FrameCount = PlayerPrefs.GetInt("FrameCounter");
		OnStartCall();
	}
	// Update is called once per frame
	void Update () {
	}
	void OnStartCall(){
		// Clears PinShadow1 through PinShadow10 before a new pin set is placed.
		for(int i = 1; i< 11; i++){
			Destroy(GameObject.Find ("PinShadow" + i));
		}
		
		var objectB = Instantiate(PinSetPrefeb) as GameObject;
		StartCoroutine(WaitForBall());
		
	}

	IEnumerator WaitForBall(){
		yield return new WaitForSeconds(0.7f);
		// Any ball or shadow left from the previous throw is removed before the new one is
		// created, so the name lookups elsewhere find only this ball.
		Destroy(GameObject.Find ("shadow(Clone)"));
		Destroy(GameObject.Find ("BowlingBall(Clone)"));
		
		
		ball = Instantiate(BallPrefeb)as GameObject;
		MainCam.GetComponent<SmoothFollowCSharp>().enabled = true;
		// Touch controls are recreated for each ball.
		Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
		Instantiate(BallControlerCanvasPanle);
		
		
		int trailCount = PlayerPrefs.GetInt("UnlockTrail");
		// UnlockTrail is read as 1-based: a value of 1 selects ballTrailPrefeb[0]. Parenting makes
		// the trail move with the ball.
		GameObject ballTrail = Instantiate(ballTrailPrefeb[trailCount-1])as GameObject;
		ballTrail.transform.parent = ball.transform;
		int ballColour = PlayerPrefs.GetInt("UnlockBall");
		// UnlockBall 1 to 7 selects ballTexture[value-1] with its own mass; for example, 2 gives
		// ballTexture[1] and mass 6. Any other value falls back to the first texture and mass 12.
		switch(ballColour){
		case 1:
			ball.renderer.material.mainTexture = ballTexture[0];
			ball.rigidbody.mass = 12.0F;
			break;
		case 2:
			ball.renderer.material.mainTexture = ballTexture[1];
			ball.rigidbody.mass = 6.0F;
			break;
		case 3:
			ball.renderer.material.mainTexture = ballTexture[2];
			ball.rigidbody.mass = 8.0F;
			break;
		case 4:
			ball.renderer.material.mainTexture = ballTexture[3];
			ball.rigidbody.mass = 10.0F;
			break;
		case 5:
			ball.renderer.material.mainTexture = ballTexture[4];
			ball.rigidbody.mass = 14.0F;
			break;
		case 6:
			ball.renderer.material.mainTexture = ballTexture[5];
			ball.rigidbody.mass = 15.0F;
			break;
		case 7:
			ball.renderer.material.mainTexture = ballTexture[6];
			ball.rigidbody.mass = 16.0F;
			break;
		default:
			ball.renderer.material.mainTexture = ballTexture[0];
			ball.rigidbody.mass = 12.0F;
			break;
		}
		GameObject.Find("Main Camera").GetComponent<SmoothFollowCSharp>().enabled = true;

	}
	public void OnPauseClick(){
		PausedButton.animation.Play("profile");
		PausedButton.GetComponent<Image>().material = BtnHigh;
		// The timer halts at once; the game itself is frozen later in waitPause.
		timescript.GetComponent<Timecount>().ispause = true;
		StartCoroutine(waitPause());
		Sound.GetComponent<SoundManager>().buttonClick();
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so the freeze comes 1 s after the click, once the panel has
	/// been shown. If PauseScript has started closing in that window, time keeps running.
	/// </summary>
	IEnumerator waitPause(){
		yield return new WaitForSeconds(0.2f);
		Sound.GetComponent<SoundManager>().AlertTone();
		pause.SetActive(true);
		PausedButton.GetComponent<Image>().material = null;
		yield return new WaitForSeconds(0.8f);
		if(!pause.GetComponent<PauseScript>().isClosing) Time.timeScale = 0;
	}
	/// <summary>
	/// Zeroes the stored per-frame scores and strike and spare marks (0 to 20), frame totals (0 to
	/// 9), AI scores (0 to 6), the leaderboard score and PinCount. It also sets the frame and round
	/// counters back to 1.
	/// </summary>
	void ResetPrefValue(){
		for(int i= 0;i<21 ;i++){
			PlayerPrefs.SetInt("ScoreGetd"+i, 0);
			PlayerPrefs.SetInt("StrikeIndication"+i, 0);
			PlayerPrefs.SetInt("SpareIndication"+i, 0);
		}
		for(int i = 0; i<10;i++){
			PlayerPrefs.SetInt("TotalScore"+i, 0);
			PlayerPrefs.SetInt("TotalSave"+i, 0);
		}
		PlayerPrefs.SetInt("LBoard_score", 0);
		PlayerPrefs.SetInt("PinCount", 0);
		PlayerPrefs.SetInt("FrameCounter", 1);
		PlayerPrefs.SetInt("RoundCounter", 1);
		for(int i = 0 ;i<7;i++){
			PlayerPrefs.SetInt("AIScore"+i, 0);
		}
	}
}
