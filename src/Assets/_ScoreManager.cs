/*
 * Turns the pins of the latest roll into bowling score-sheet marks and running totals, using
 * PlayerPrefs to carry every roll, flag and total from one enable to the next. Rolls are numbered
 * from 1: odd rolls are the first ball of a frame, even rolls the second, and roll 21 is the tenth
 * frame's bonus ball. On each enable, OnEnable reads the roll number, pin count and frame counter.
 * It then runs six scoring steps in a fixed order, and later steps read PlayerPrefs keys that
 * earlier ones wrote. The next-button handlers advance the roll and frame counters, hide this
 * panel, and then either re-enable the game or practice managers or show the leaderboard or
 * game-over panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;

public class _ScoreManager : MonoBehaviour {
	public Text[] RoundScore;
	public Text[] FrameScore;
	/// <summary>
	/// Roll number read from "RoundCounter"; a strike on an odd roll before 19 advances it by two,
	/// so the second slot of that frame is never stored.
	/// </summary>
	int RoundCount;
	/// <summary>
	/// Pins from "PinCount" for the roll just made; a value above 9 is treated as all pins down.
	/// </summary>
	int ScoreGet;
	/// <summary>
	/// "FrameCounter" minus one; Total_Scoreing can add one to it, and TotalScoreDisplay, SaveTotal
	/// and ScoreTotal then use the raised value.
	/// </summary>
	int FrameCount;
	int TotalPin;
	/// <summary>
	/// Next roll number, which the next-button handlers write back to "RoundCounter".
	/// </summary>
	int total;
	/// <summary>
	/// Scratch value holding one frame's score before the previous frame's running total is added
	/// to it.
	/// </summary>
	int Frame;
	public Text PlayerName;
	public Image Flag;
	public Sprite[] FlagSprite;
	public Image NextBtnImg;

	public GameObject LeaderBoardObj;
	public Text TotalScore;
	/// <summary>
	/// Set by ScoreTotal and read by CheckAchievements, so ScoreTotal must run first.
	/// </summary>
	int LB_score;

	public GameObject gameOverObj;

	// Achievement stuff
	int totalSpares;
	int totalStrikes;
	/// <summary>
	/// Strike total as it stood at Awake, so totalStrikes minus this counts strikes made since
	/// then.
	/// </summary>
	int previousStrikes;
	int consecutiveStrikes;
	/// <summary>
	/// Stop ScoreCounting's loop from counting one roll more than once; only LoadAchievements
	/// clears them again.
	/// </summary>
	bool strikeCounted = false;
	bool spareCounted = false;
	/// <summary>
	/// Indexes 1 to 21 match the "Achievement"+index keys; index 0 is never read.
	/// </summary>
	bool[] achievementUnlock = new bool[22];
	public Text achievementText;
	public Text FrameNotext;

	//game objects
	GameObject MainCamera;
	GameObject PracticeManager;
	GameObject challengeManager;
	GameObject SoundManager;

	void Start () {
	}

	void Awake()
	{
		SoundManager = GameObject.Find("SoundManager");

		MainCamera = GameObject.Find("Main Camera");
		PracticeManager = GameObject.Find ("Practice_Manager");
		challengeManager = GameObject.Find ("Manager");

		totalSpares = PlayerPrefs.GetInt ("TotalSpares");
		totalStrikes = previousStrikes = PlayerPrefs.GetInt("TotalStrikes");
		// Awake runs once while OnEnable runs on every activation, so the streak starts at zero
		// here and then carries across enables through PlayerPrefs.
		PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
	} 
	void OnEnable()
	{
		consecutiveStrikes = PlayerPrefs.GetInt("ConsecutiveStrikes");
		ProfileValue();
		ScoreGet = PlayerPrefs.GetInt("PinCount");
		RoundCount = PlayerPrefs.GetInt("RoundCounter");
		FrameCount = PlayerPrefs.GetInt("FrameCounter");
		//frameno text is wrong at last frame (because of the weird frame counting) so this compensates for that
		if (FrameCount > 10)
			FrameNotext.text = "Frame: " + (FrameCount-1) + " / 10 ";
		else
			FrameNotext.text = "Frame: " + FrameCount + " / 10 "; 
		FrameCount = FrameCount- 1;  // this is a frame counting compensation
		// Order matters: ScoreCounting stores this roll and its strike or spare flags,
		// Total_Scoreing builds TotalScore keys, TotalScoreDisplay copies them to TotalSave, and
		// SaveTotal and ScoreTotal read TotalSave.
		ScoreCounting();
		ScoreGetDisplay();
		Total_Scoreing();
		TotalScoreDisplay();
		SaveTotal();
		ScoreTotal();

		// In GamePlay a first ball moves on by itself, while a second ball stops to check
		// achievements; Practice auto-advances only odd rolls below 20.
		if (Application.loadedLevelName == "GamePlay") {
				if (RoundCount % 2 != 0) {
						StartCoroutine (WaitForNextclick ());
				} else {
						LoadAchievements ();
						CheckAchievements ();
				}
		}
		if (Application.loadedLevelName == "Practice" && RoundCount % 2 != 0 && RoundCount < 20) {
				StartCoroutine (WaitForPracticeNextclick ());
		} 
	}
	IEnumerator WaitForNextclick()
	{
		// WaitForSeconds uses scaled game time, so the result stays visible for 0.3 s before
		// advancing.
		yield return new WaitForSeconds(0.3f);
		OnChallengeNextButton();
	}
	IEnumerator WaitForPracticeNextclick()
	{
		yield return new WaitForSeconds(0.3f);
		OnPracticeNextClick();
	}

	void ProfileValue()
	{
		int i = PlayerPrefs.GetInt ("FLAGCOUNT");
		// "FLAGCOUNT" is 1-based here: it must be between 1 and FlagSprite.Length, or the index is
		// out of range.
		Flag.sprite = FlagSprite [i - 1];
		if (Application.loadedLevelName == "GamePlay" || Application.loadedLevelName == "Practice") {
			PlayerName.text =  " " + PlayerPrefs.GetString("PlayerName");
			}
		else
			PlayerName.text = "Player 1 ";
	}
	void Update () {

	}
	void ScoreCounting()
	{
		strikeCounted = false;
		// The tests use the current roll rather than i, so every slot up to RoundCount gets the
		// same mark; ScoreGetDisplay, called next, redraws each slot from its own stored roll.
		for (int i = 0; i < RoundCount; i ++) {
			// Strike on a first ball: the flag is stored under this roll number, and the strike
			// counters rise once per call.
			if (RoundCount % 2 != 0 && ScoreGet > 9) {
				RoundScore [i].text = "X";
				PlayerPrefs.SetInt ("StrikeIndication" + RoundCount, 1);

				if (!strikeCounted)
				{
					strikeCounted = true;
					totalStrikes++;
					consecutiveStrikes++;
					PlayerPrefs.SetInt("ConsecutiveStrikes", consecutiveStrikes);

				}
			}
			else if(ScoreGet < 1 )
				{
				// A zero is left blank instead of "-" when the flag two rolls back marks a strike.
				if (PlayerPrefs.GetInt("StrikeIndication" + (RoundCount-2)) >0)
					RoundScore[i].text = string.Empty;
				else
					RoundScore [i].text = "-";

				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
				}
			else if ((ScoreGet == 10 - PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) && RoundCount % 2 == 0)
			         ||( RoundCount ==21 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount-1)) <1 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) <1)) {
				// A second ball that takes exactly the pins left is a spare; this test comes
				// before the roll-20 strike test, so 0 on roll 19 then 10 on roll 20 shows "/",
				// not "X".
				RoundScore [i].text = "/";
				PlayerPrefs.SetInt ("SpareIndication" + RoundCount, 1);
				
				if (!spareCounted)
				{
					spareCounted = true;
					totalSpares ++;
				}
				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
			}
			else if (RoundCount == 20 && ScoreGet > 9) {

				RoundScore [i].text = "X";
				PlayerPrefs.SetInt ("StrikeIndication" + RoundCount, 1);
				
				if (!strikeCounted)
				{
					strikeCounted = true;
					totalStrikes++;
					consecutiveStrikes++;
					PlayerPrefs.SetInt("ConsecutiveStrikes", consecutiveStrikes);

				}
			}
			else {
				RoundScore[i].text= string.Empty+ScoreGet;
				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
			}
			}
		// Stored after the loop so that the next roll's spare test and the later scoring steps can
		// read this roll's pins.
		PlayerPrefs.SetInt ("ScoreGetd" + RoundCount, ScoreGet);
	}
	void ScoreGetDisplay()
	{
		// Slot i shows roll i+1, rebuilt from the stored pins and the strike and spare flags.
		for (int i = 0; i < RoundCount; i ++) {
			if (PlayerPrefs.GetInt ("ScoreGetd" + (i + 1)) > 9 && PlayerPrefs.GetInt ("StrikeIndication" + (i + 1)) > 0)
				RoundScore [i].text = "X";
			else if (PlayerPrefs.GetInt ("ScoreGetd" + (i + 1)) < 1) {
								// After a strike on an odd roll, the next roll number is skipped
								// and reads 0, so its slot beside the "X" is left blank.
								if (PlayerPrefs.GetInt ("StrikeIndication" + (i)) > 0)
										RoundScore [i].text = string.Empty;
								else
										RoundScore [i].text = "-";
						}
			else if (PlayerPrefs.GetInt ("SpareIndication" + (i + 1)) > 0 )
				RoundScore[i].text = "/";
			else if (RoundCount == 20 && PlayerPrefs.GetInt ("StrikeIndication" + (i + 1)) > 0)
				RoundScore [i].text = "X";

			else
				RoundScore[i].text= string.Empty+ PlayerPrefs.GetInt ("ScoreGetd"+(i+1));
		}
	}
	/// <summary>
	/// Writes cumulative totals to "TotalScore"+frame, each one the frame's score plus the previous
	/// frame's total, once the bonus rolls a frame needs are known.
	/// </summary>
	void Total_Scoreing()
	{
		if (RoundCount % 2 != 0 && RoundCount > 1) {
			if(PlayerPrefs.GetInt("SpareIndication"+(RoundCount -1)) > 0 ){
				// Spare bonus: with 7 and 3 in frame 1 and 5 now on roll 3, FrameCounter 2 gives
				// FrameCount 1, so TotalScore1 = 7+3+5 = 15 plus TotalScore0.
				Frame = PlayerPrefs.GetInt("ScoreGetd" + (RoundCount -2)) + PlayerPrefs.GetInt("ScoreGetd" + (RoundCount-1)) + ScoreGet;
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
			else if(PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) >0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-4)) >0 && RoundCount < 21 ){
				// Two strikes in a row followed by this ball: strikes on rolls 1 and 3 and 6 now
				// on roll 5, with FrameCount 2, give TotalScore1 = 26 plus TotalScore0.
				Frame = 20 + ScoreGet;
				PlayerPrefs.SetInt ("TotalScore" + (FrameCount-1), Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount-2)));
			}
			if(RoundCount == 21 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount -1)) > 0 ){
				Frame = ScoreGet+(PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 2)));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
			if(RoundCount == 21 &&  PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) >0){
				Frame = ScoreGet + PlayerPrefs.GetInt("ScoreGetd" + (RoundCount-2)) + PlayerPrefs.GetInt("ScoreGetd" + (RoundCount -1));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
		} 
		else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1)) < 1 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount)) < 1) {
			// A strike before this open frame is settled first: strike on roll 1, then 3 and 4
			// with FrameCount 1, gives TotalScore1 = 17.
			if(PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-3)) > 0 ){
				Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
			// Moves on to the open frame itself; in the example above, TotalScore2 = 7 + 17 = 24.
			FrameCount = FrameCount + 1;
			Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + ScoreGet;
			PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" +( FrameCount- 1)));
		}
		else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount)) > 0) {
			// A spare after a strike settles only the strike frame (10 + 10); the spare waits for
			// its bonus ball.
			if(PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-3) )> 0 ){
				Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
		}
		else if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-3)) > 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1)) > 0 && RoundCount == 20) {
			// Tenth frame with strikes on rolls 17 and 19: 20 plus this roll settles frame 9.
			Frame = 20 + ScoreGet;
			PlayerPrefs.SetInt("TotalScore"+FrameCount, Frame + PlayerPrefs.GetInt("TotalScore"+(FrameCount-1)));
		}
	}
	/// <summary>
	/// Shows the running totals on FrameScore and copies them into "TotalSave" keys, using branches
	/// that mirror Total_Scoreing.
	/// </summary>
	void TotalScoreDisplay()
	{
		if (RoundCount % 2 != 0 && RoundCount >1 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2))<1) {
			for (int j=0; j<FrameCount; j++){
					// Every label gets the latest total here; SaveTotal, run next, redraws each
					// label from its own frame's TotalSave.
					FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+FrameCount);
			}
			PlayerPrefs.SetInt("TotalSave"+FrameCount, PlayerPrefs.GetInt("TotalScore"+FrameCount));}
		else if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) > 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-4)) > 0 && RoundCount <21) {
			for (int j=0; j<FrameCount-1; j++) {
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+(FrameCount-1));
			}
			PlayerPrefs.SetInt("TotalSave"+(FrameCount-1), PlayerPrefs.GetInt("TotalScore"+(FrameCount-1)));}
		else if(RoundCount % 2 == 0  && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1))<1 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount))<1) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+(j+1));
				PlayerPrefs.SetInt("TotalSave"+(j+1), PlayerPrefs.GetInt("TotalScore"+(j+1)));}
		} 
		else if(RoundCount % 2 == 0  &&PlayerPrefs.GetInt("SpareIndication"+(RoundCount)) > 0) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+(j+1));
				PlayerPrefs.SetInt("TotalSave"+(j+1), PlayerPrefs.GetInt("TotalScore"+(j+1)));}
		} 
		else if (RoundCount == 21 &&  PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) >0) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+(j+1));
				PlayerPrefs.SetInt("TotalSave"+(j+1), PlayerPrefs.GetInt("TotalScore"+(j+1)));}
		}
		else if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-3)) > 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1)) > 0 && RoundCount == 20) {
			for (int j=0; j<FrameCount; j++) {
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalScore"+FrameCount);
			}
			PlayerPrefs.SetInt("TotalSave"+FrameCount, PlayerPrefs.GetInt("TotalScore"+FrameCount));
		}
	}
	/// <summary>
	/// Only redraws labels from TotalSave values and writes no keys.
	/// </summary>
	void SaveTotal()
	{
		if (RoundCount % 2 != 0 && RoundCount >1 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2))<1) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));}
		}
		else if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) > 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-4)) > 0) {
			for (int j=0; j<FrameCount-1; j++) {
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));
			}
		} 
		else if(RoundCount % 2 == 0  && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1))<1 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount))<1) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));}
		} 
		else if(RoundCount % 2 == 0 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount)) > 0) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));}
		} 
		else if (RoundCount == 21 &&  PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2)) >0) {
			for (int j=0; j<FrameCount; j++){
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));}
		}
		else if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-3)) > 0 && PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1)) > 0 && RoundCount == 20) {
			for (int j=0; j<FrameCount-1; j++) {
				FrameScore[j].text=string.Empty+PlayerPrefs.GetInt("TotalSave"+(j+1));
			}
		}
	}	
	/// <summary>
	/// Hides every active "Achievement" object, advances the roll and frame counters, then picks
	/// the next panel.
	/// </summary>
	public void OnChallengeNextButton()  // pointing in the challenge mode
	{
		// GameObject.Find returns only active objects, so each deactivation lets the next call
		// find another one until none are left.
		while (GameObject.Find("Achievement") != null)
			GameObject.Find("Achievement").SetActive(false);

	    SoundManager.GetComponent<SoundManager>().buttonClick();
		RoundCount=PlayerPrefs.GetInt("RoundCounter");
		// A strike on roll 19 still leads to roll 20, because the tenth frame keeps its second
		// ball.
		if (RoundCount == 19 && ScoreGet >9) 
				total =RoundCount + 1;
		
		else 
		{
			// A strike on a first ball skips the second slot and closes the frame.
			if(ScoreGet > 9 && RoundCount % 2 != 0){
				int i = PlayerPrefs.GetInt("FrameCounter");
				PlayerPrefs.SetInt("FrameCounter", i + 1);
				total =RoundCount + 2;
			}
			else{
				total=RoundCount+1;}
			if (RoundCount %2 == 0) {
			    int i = PlayerPrefs.GetInt("FrameCounter");
				PlayerPrefs.SetInt("FrameCounter", i + 1);
		}}
		PlayerPrefs.SetInt ("RoundCounter",total);
		// Even rolls, a strike on this roll, or roll 21 show the leaderboard; only a non-strike
		// odd roll below 21 re-enables _GameManager and GUIManager and moves the camera to a fixed
		// position.
		if (RoundCount % 2 == 0) {
						LeaderBoardObj.SetActive (true);
						this.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount)) > 0) {
						LeaderBoardObj.SetActive (true);
						this.gameObject.SetActive (false);
				} else if (RoundCount < 21) {
						challengeManager.GetComponent<_GameManager> ().enabled = true;
						challengeManager.GetComponent<GUIManager> ().enabled = true;
						MainCamera.transform.position = new Vector3 (-60.76f, 0.96f, -6.96f);
						this.gameObject.SetActive (false);
				} else {
						LeaderBoardObj.SetActive (true);
						this.gameObject.SetActive (false);
				}
	}
	
	/// <summary>
	/// Practice version of the advance: a strike skips two rolls only before roll 19.
	/// </summary>
	public void OnPracticeNextClick()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		RoundCount=PlayerPrefs.GetInt("RoundCounter");
		if (RoundCount == 19 && ScoreGet >9) 
			total =RoundCount + 1;
		
		else 
		{
			if(ScoreGet > 9 && RoundCount %2 != 0 && RoundCount < 19){
				int i = PlayerPrefs.GetInt("FrameCounter");
				PlayerPrefs.SetInt("FrameCounter", i + 1);
				total =RoundCount + 2;
			}
			else{
				total=RoundCount+1;}
			if (RoundCount %2 == 0) {
				int i = PlayerPrefs.GetInt("FrameCounter");
				PlayerPrefs.SetInt("FrameCounter", i + 1);
			}}
		PlayerPrefs.SetInt ("RoundCounter",total);
		// Play continues below roll 20, and at roll 20 only after a spare on 20 or a strike on 19
		// or 20, which grants roll 21; otherwise the game-over panel is shown.
		if (RoundCount < 20 || (RoundCount < 21 && PlayerPrefs.GetInt ("SpareIndication" + 20) > 0
			|| (RoundCount < 21 && PlayerPrefs.GetInt ("StrikeIndication" + 19) > 0)
			|| (RoundCount < 21 && PlayerPrefs.GetInt ("StrikeIndication" + 20) > 0))) {
			this.gameObject.SetActive (false);
			PracticeManager.GetComponent<P_GameManager> ().enabled = true;
			PracticeManager.GetComponent<P_GUIManager> ().enabled = true;
			MainCamera.transform.position = new Vector3 (-60.76f, 0.96f, -6.96f);
		}
		else if (RoundCount >= 20) {
						gameOverObj.SetActive (true);
						this.gameObject.SetActive (false);
		}
		}
	/// <summary>
	/// Builds the score shown so far, including pins of frames not yet settled, and saves it as
	/// "LBoard_score".
	/// </summary>
	void ScoreTotal()
	{
		// For roll 20 the even-roll block below runs as well, and its value is the one kept.
		if (RoundCount == 20 && PlayerPrefs.GetInt("StrikeIndication" + (RoundCount - 1)) <1 && PlayerPrefs.GetInt("SpareIndication" + (RoundCount)) <1){
			LB_score = PlayerPrefs.GetInt("TotalSave"+FrameCount);
			TotalScore.text =  string.Empty +LB_score;
			PlayerPrefs.SetInt ("LBoard_score", LB_score);
		}
	if(RoundCount %2 == 0)
		{
		if (PlayerPrefs.GetInt("SpareIndication"+(RoundCount) ) > 0) {
			// A pending spare adds both of its balls to the last saved total.
			LB_score = PlayerPrefs.GetInt("TotalSave"+FrameCount) + ScoreGet + PlayerPrefs.GetInt("ScoreGetd"+(RoundCount-1));
			TotalScore.text =  string.Empty +LB_score;
			PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
		else{
			// Open frames 3,4 then 5,2 on roll 4: FrameCount was raised to 2, so TotalSave1 (7) +
			// 2 + 5 = 14.
			LB_score = PlayerPrefs.GetInt("TotalSave"+(PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-1)) > 0 ? FrameCount : FrameCount-1) )+ ScoreGet+ PlayerPrefs.GetInt("ScoreGetd"+(RoundCount-1));
			TotalScore.text =  string.Empty +LB_score;
			PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
		}
		else if(RoundCount %2 !=0)
		{
			if (PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2) ) > 0) {
				// Strike on roll 1 and 4 on roll 3 with FrameCount 1: TotalSave0 + the skipped
				// roll 2 (0) + 10 + 4 = 14.
				LB_score = PlayerPrefs.GetInt("TotalSave"+(FrameCount-1) )+ PlayerPrefs.GetInt("ScoreGetd"+(RoundCount-1))+10 + ScoreGet;
				TotalScore.text =  string.Empty +LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
			else if (RoundCount == 21 && PlayerPrefs.GetInt("SpareIndication"+(RoundCount-1) ) > 0) {
				LB_score = PlayerPrefs.GetInt("TotalSave"+(FrameCount-1) )+ 10 + ScoreGet;
							TotalScore.text =  string.Empty +LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
						}
			else{
				// ScoreGetd for this roll was just written by ScoreCounting, so it equals
				// ScoreGet.
				LB_score = PlayerPrefs.GetInt("TotalSave"+ FrameCount)+ PlayerPrefs.GetInt("ScoreGetd"+RoundCount);
				TotalScore.text =  string.Empty +LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
	}
}	
	/// <summary>
	/// Clears the once-per-call guards and reloads saved unlocks so that CheckAchievements skips
	/// earned ones.
	/// </summary>
	void LoadAchievements()
	{
		spareCounted = false;
		strikeCounted = false;

		//check to make sure they haven't already been done. Not redundant, needed for displaying
		for (int i = 1; i < achievementUnlock.Length; i++) 
		{
			if (PlayerPrefs.GetInt ("Achievement" + i) > 0)
				achievementUnlock [i] = true;
		}
				
	}

	void CheckAchievements()
	{
		//high score
		if (!achievementUnlock[7] && LB_score > 199){
			// Because of the else-if, Mighty 300 can be reached only once Mighty 200 is already
			// unlocked.
			achievementText.text = "Mighty 200";
			DisplayAchievement(7);
		}
		else if (!achievementUnlock[8] && LB_score > 299){
			achievementText.text = "Mighty 300";
			DisplayAchievement(8);
		}

		if (!achievementUnlock[9])
		{
			int stock = 0;
			// Needs all seven "UsedBall" keys set.
			for (int i = 1; i < 8; i++){
				if (PlayerPrefs.GetInt("UsedBall" + i) > 0)
					stock++;
			}
			if (stock > 6){
				achievementText.text = "Ball Chooser";
				DisplayAchievement(9);
			}
				
		}

		// Totals are saved only on this path, so they persist only from GamePlay second balls.
		PlayerPrefs.SetInt("TotalSpares", totalSpares);
		PlayerPrefs.SetInt("TotalStrikes", totalStrikes);

		// Highest tier is tested first, so a single call unlocks at most one spare tier.
		if (!achievementUnlock[1] && totalSpares > 199) {
				achievementText.text = "God Sparer";
				DisplayAchievement (1);
		} else if (!achievementUnlock[2] && totalSpares > 99) {
				achievementText.text = "Super Sparer";
				DisplayAchievement (2);
		} else if (!achievementUnlock[3] && totalSpares > 49) {
				achievementText.text = "Pro Sparer";
				DisplayAchievement (3); 
						}
		// God Striker is reached only after Pro Striker is unlocked, because of the else-if.
		if (!achievementUnlock[4] && totalStrikes > 49) {
				achievementText.text = "Pro Striker";
				DisplayAchievement (4);
		} 
		else if (!achievementUnlock[5] && totalStrikes > 199) {
			
				achievementText.text = "God Striker";
				DisplayAchievement (5);
		}

		// Needs more than 11 strikes since Awake.
		if (!achievementUnlock[14] && (totalStrikes - previousStrikes) > 11) {
			achievementText.text = "King Striker";
			DisplayAchievement(14);
		}

		// Streak thresholds are 3, 4, 6 and 9 strikes; achievementText keeps only the last name
		// set in this call.
		if (!achievementUnlock[18] && consecutiveStrikes > 2) {
						achievementText.text = "Turkey";
						DisplayAchievement(18);
				}

		if (!achievementUnlock[17] && consecutiveStrikes > 3) {
						achievementText.text = "Four-bagger";
						DisplayAchievement(17);
				} 

		if (!achievementUnlock[16] && consecutiveStrikes > 5) {
						achievementText.text = "Gold Turkey";
						DisplayAchievement(16);
				} 

		if (!achievementUnlock[15] && consecutiveStrikes > 8) {
						achievementText.text = "Wild Turkey";
						DisplayAchievement(15);
				}

		if (!achievementUnlock[6])//turkey king
		{
			// Adds one to "TurkeyCount" when the streak is exactly 3, 6, 9 or 12, and unlocks at
			// 100.
			if (consecutiveStrikes == 3 || consecutiveStrikes == 6 || consecutiveStrikes == 9 || consecutiveStrikes == 12)
			{
				int stock = PlayerPrefs.GetInt("TurkeyCount") + 1;
				PlayerPrefs.SetInt("TurkeyCount", stock);
				if (stock > 99){
					achievementText.text = "Turkey King";
					DisplayAchievement(6);
				}
			}
		}

		if (!achievementUnlock[10] && consecutiveStrikes > 2)//turkey lord
		{
			// Records a turkey in the current room, numbered 1 to 3.
			int room = PlayerPrefs.GetInt("UnlockRoom");
			if (room == 2 && PlayerPrefs.GetInt("TurkeyRoom2") < 1)
				PlayerPrefs.SetInt("TurkeyRoom2", 1);
			else if (room == 3 && PlayerPrefs.GetInt("TurkeyRoom3") < 1)
				PlayerPrefs.SetInt("TurkeyRoom3", 1);
			else if (room == 1 && PlayerPrefs.GetInt("TurkeyRoom1") < 1)
				PlayerPrefs.SetInt("TurkeyRoom1", 1);

			// Count passes 2 only when all three rooms have a turkey.
			int count = 0;
			for (int i = 1; i < 4; i ++)
			{
				if (PlayerPrefs.GetInt("TurkeyRoom" + i) > 0)
				{
					count++;
					if (count > 2){
						achievementText.text = "Turkey Lord";
						DisplayAchievement(10);
					}
				}
			}

		}
	}

	/// <summary>
	/// Marks the unlock in memory and in PlayerPrefs, then shows the parent panel of
	/// achievementText.
	/// </summary>
	void DisplayAchievement(int index)
	{
		achievementUnlock [index] = true;
		PlayerPrefs.SetInt ("Achievement" + index, 1);
		achievementText.gameObject.transform.parent.gameObject.SetActive(true);
	}
}
