/*
 * Turns each roll by player 1 into bowling scorecard text, keeping the whole game in PlayerPrefs.
 * Each time the object is enabled, OnEnable reads the current roll's pin count and the roll and
 * frame counters. It then runs six steps in a fixed order. ScoreCounting marks the current roll
 * and stores its pins under ScoreGetd plus the roll number, and ScoreGetDisplay redraws every roll
 * mark from those keys. Total_Scoreing writes cumulative frame totals once strike and spare
 * bonuses are known, TotalScoreDisplay and SaveTotal copy them to TotalSave keys and the frame
 * boxes, and ScoreTotal shows a running total. Rolls count from 1, odd rolls open a frame, roll 21
 * is the tenth frame's extra ball, and the achievement helpers keep lifetime counters and unlock
 * flags in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

//-----ScoreDisplay of Player 1 at each turn---//
public class AIChPlayer1_ScoreManager : MonoBehaviour
{	
	
	/// <summary>
	/// Slot i shows roll i+1, so the array needs one entry per roll, up to 21.
	/// </summary>
	public Text[] RoundScore;//--Dispaly Round Score
	/// <summary>
	/// Slot i shows the cumulative total of frame i+1.
	/// </summary>
	public Text[] FrameScore;//--Dispaly Frame Score
	/// <summary>
	/// Roll number for the current turn, read from RoundCounter; its parity tells first ball (odd)
	/// from second ball (even).
	/// </summary>
	private int RoundCount;
	private int ScoreGet;
	/// <summary>
	/// After OnEnable subtracts one, this holds the frames before the current one; Total_Scoreing
	/// may add one, and the later steps read that raised value.
	/// </summary>
	private int FrameCount;
	private int TotalPin;
	private int total;
	/// <summary>
	/// Scratch value for the frame score being written in Total_Scoreing.
	/// </summary>
	private int Frame;
	public Text PlayerName;
	public Image Flag;
	public Sprite[] FlagSprite;
	public Image NextBtnImg;
	private GameObject LeaderBoardObj;
	public Text TotalScore;
	private int LB_score;
	private GameObject gameOverObj;
	private int totalSpares;
	private int totalStrikes;
	/// <summary>
	/// Lifetime strike count taken in Awake, so the King Striker check counts only strikes made
	/// since then.
	/// </summary>
	private int previousStrikes;
	private int consecutiveStrikes;
	/// <summary>
	/// These flags keep a strike or spare from being counted more than once while ScoreCounting
	/// loops over every roll slot.
	/// </summary>
	private bool strikeCounted;
	private bool spareCounted;
	/// <summary>
	/// Indexed by achievement number; the loading loop starts at 1, so slot 0 is never set.
	/// </summary>
	private bool[] achievementUnlock = new bool[22];
	public Text achievementText;
	public Text RoundNotext;
	
	void Start () {
	}
	void Awake(){
		// ConsecutiveStrikes is zeroed here, so a streak starts over each time this component
		// wakes.
		previousStrikes = PlayerPrefs.GetInt("TotalStrikes");
		PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
	}
	
	void OnEnable()
	{
		consecutiveStrikes = PlayerPrefs.GetInt("ConsecutiveStrikes");
		ProfileValue();//Show Player profile
		ScoreGet = PlayerPrefs.GetInt("PinCount");//Get number of pin been knockdown
		RoundCount = PlayerPrefs.GetInt("RoundCounter");//Get what number of turn each player is
		FrameCount = PlayerPrefs.GetInt("FrameCounter");//Get what number of turn each player is
		// A counter above 10 means the tenth frame's extra ball, so the label shows 10 rather than
		// 11.
		if (FrameCount > 10) {
			RoundNotext.text = "Frame: " + (FrameCount - 1) + " / 10 ";
		} else {
			RoundNotext.text = "Frame: " + FrameCount + " / 10 ";
		}
		FrameCount = FrameCount-1;
		// Order matters: ScoreCounting stores this roll under ScoreGetd before the later steps
		// read it back, and Total_Scoreing may raise FrameCount before the display steps use it.
		ScoreCounting();//Count round score
		ScoreGetDisplay();//Display round score
		Total_Scoreing();//Count total score of each frame 
		TotalScoreDisplay();//Display total score of each frame
		SaveTotal();//Save total score of frame 
		ScoreTotal();//Save and Display total points in Leaderboard
	}
	/// <summary>
	/// Reloads lifetime counters and clears the once-per-roll guards; a stored Achievement value
	/// above zero marks that index unlocked.
	/// </summary>
	private void LoadAchievements(){
		totalSpares = PlayerPrefs.GetInt("TotalSpares");
		totalStrikes = PlayerPrefs.GetInt("TotalStrikes");
		spareCounted = false;
		strikeCounted = false;
		for (int i = 1; i < achievementUnlock.Length; i++) {
			if (PlayerPrefs.GetInt("Achievement" + i) > 0) {
				achievementUnlock [i] = true;
			}
		}

	}
	
	/// <summary>
	/// Thresholds use "greater than", so 199 means 200 or more; because of the else-if, at most one
	/// of the 200 and 300 awards unlocks per call.
	/// </summary>
	private void CheckAchievements() {
		if (!achievementUnlock [7] && LB_score > 199) {
			achievementText.text = "Mighty 200";
			DisplayAchievement (7);	
		} 
		else if (!achievementUnlock [8] && LB_score > 299) {
			achievementText.text = "Mighty 300";
			DisplayAchievement (8);
		}
	
		if (!achievementUnlock [9]) {
			int count = 0;
			// Counts UsedBall1 to UsedBall7, so the award needs all seven balls.
			for (int i =1 ; i<8; i++){
				if(PlayerPrefs.GetInt("UsedBall" + i) > 0){
					count ++;
				}
			}
			if (count > 6) {
				achievementText.text = "Ball Chooser";
				DisplayAchievement (9);
	        }
	     }
		// Writes the lifetime counters back before they are compared.
		PlayerPrefs.SetInt("TotalSpares", totalSpares);
		PlayerPrefs.SetInt("TotalStrikes", totalStrikes);
		// Checked from the highest tier down, and only one spare award unlocks per call.
		if (!achievementUnlock [1] && totalSpares > 199) {
			achievementText.text = "God Sparer";
			DisplayAchievement (1);
		} else if (!achievementUnlock [2] && totalSpares > 99) {
			achievementText.text = "Super Sparer";
			DisplayAchievement (2);
		} else if (!achievementUnlock [3] && totalSpares > 49) {
			achievementText.text = "Pro Sparer";
			DisplayAchievement (3);
		}
		
		if (!achievementUnlock [4] && totalStrikes > 49) {
			achievementText.text = "Pro Striker";
			DisplayAchievement (4);
		} else if (!achievementUnlock [5] && totalStrikes > 199) {
			achievementText.text = "God Striker";
			DisplayAchievement (5);
		}

		// Twelve or more strikes since Awake.
		if (!achievementUnlock [14] && (totalStrikes - previousStrikes) > 11) {
			achievementText.text = "King Striker";
			DisplayAchievement (14);
		}
		
		
		// These checks are separate ifs, so one long streak can unlock several awards at once, and
		// achievementText keeps the last name set.
		if (!achievementUnlock [18] && consecutiveStrikes > 2) {
			achievementText.text = "Turkey";
			DisplayAchievement (18);
		}
		if (!achievementUnlock [17] && consecutiveStrikes > 3) {
			achievementText.text = "Four-bagger";
			DisplayAchievement (17);
		}
		if (!achievementUnlock [16] && consecutiveStrikes > 5) {
			achievementText.text = "Gold Turkey";
			DisplayAchievement (16);
		}
		if (!achievementUnlock [15] && consecutiveStrikes > 8) {
			achievementText.text = "Wild Turkey";
			DisplayAchievement (15);
		}
		if (!achievementUnlock [6]) {
			// TurkeyCount rises once for each three-strike run in a streak (3, 6, 9, 12) and
			// unlocks Turkey King at 100.
			if (consecutiveStrikes == 3 || consecutiveStrikes == 6 || consecutiveStrikes == 9 || consecutiveStrikes == 12) {
				int turkeyCount = PlayerPrefs.GetInt("TurkeyCount");
				turkeyCount += 1;
				PlayerPrefs.SetInt("TurkeyCount", turkeyCount);
				if (turkeyCount > 99) {
					achievementText.text = "Turkey King";
					DisplayAchievement (6);
				}
			}
		}
		if (!achievementUnlock [10] && consecutiveStrikes > 2) {
			// Sets room 2 or 3's flag when UnlockRoom names it and the flag is unset; otherwise
			// sets room 1's flag if it is unset.
			int unlockedRoom = PlayerPrefs.GetInt("UnlockRoom");
			if (unlockedRoom == 2 && PlayerPrefs.GetInt("TurkeyRoom2") < 1) {
				PlayerPrefs.SetInt("TurkeyRoom2", 1);
			} else if (unlockedRoom == 3 && PlayerPrefs.GetInt("TurkeyRoom3") < 1) {
				PlayerPrefs.SetInt("TurkeyRoom3", 1);
			} else if (PlayerPrefs.GetInt("TurkeyRoom1") < 1) {
				PlayerPrefs.SetInt("TurkeyRoom1", 1);
			}
			int room = 0;
			for (int i = 1; i <4; i++) {
				if (PlayerPrefs.GetInt("TurkeyRoom" + i) > 0) {
					room++;
					// room passes 2 only when TurkeyRoom1 to TurkeyRoom3 are all set.
					if(room > 2){
						achievementText.text = "Turkey Lord";
						DisplayAchievement (10);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Callers set achievementText first; this saves the unlock and shows the text's parent panel.
	/// </summary>
	void DisplayAchievement(int index){
		achievementUnlock [index] = true;
		PlayerPrefs.SetInt("Achievement" + index, 1);
		achievementText.gameObject.transform.parent.gameObject.SetActive(true);
	}
	
	void ProfileValue()//To display player's name and Flag
	{
		int Flag_Count = PlayerPrefs.GetInt("FLAGCOUNT");
		// FLAGCOUNT is taken as 1-based; a value of 0 gives index -1 and throws.
		Flag.sprite = FlagSprite[Flag_Count - 1];
		PlayerName.text = " " + PlayerPrefs.GetString("PlayerName");
	}

	void Update()
	{
	}
	
	//----This function is to count round score for each player----//
	void ScoreCounting()
	{
		//----Player 1----//
		for (int i = 0; i < RoundCount; i++) {
			// Conditions don't depend on i, so every slot gets the current roll's mark;
			// ScoreGetDisplay redraws them right after. A strike is a first ball (odd roll) of 10,
			// e.g. roll 5 with ScoreGet 10 sets StrikeIndication5.
			if (RoundCount % 2 != 0 && ScoreGet > 9) {
				RoundScore[i].text = "X";
				PlayerPrefs.SetInt("StrikeIndication" + RoundCount, 1);
				if(!strikeCounted){
					strikeCounted = true;
					totalStrikes++;
					consecutiveStrikes++;
					PlayerPrefs.SetInt("ConsecutiveStrikes", consecutiveStrikes);
				}
			} else if (ScoreGet < 1) {
				// A zero shows blank when the roll two back was flagged a strike, else a dash.
				if(PlayerPrefs.GetInt("StrikeIndication"+(RoundCount-2))>0){
					RoundScore[i].text = string.Empty;
				}else{
					RoundScore[i].text = "-";
				}
				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
			} else if (ScoreGet == (10 - PlayerPrefs.GetInt("ScoreGetd" + (RoundCount - 1))) && RoundCount % 2 == 0|| RoundCount == 21 && (PlayerPrefs.GetInt ("SpareIndication" + (RoundCount - 1)) < 1) && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) < 1)) {
				RoundScore [i].text = "/";
				PlayerPrefs.SetInt("SpareIndication" + RoundCount, 1);
				if(!spareCounted){
					spareCounted= true;
					totalSpares++;
				}
				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
			} else if (RoundCount == 20 && ScoreGet > 9) {
				RoundScore[i].text = "X";
				PlayerPrefs.SetInt("StrikeIndication" + RoundCount, 1);
				if(!strikeCounted){
					strikeCounted = true;
					totalStrikes++;
					consecutiveStrikes++;
					PlayerPrefs.SetInt("ConsecutiveStrikes", consecutiveStrikes);
				}
			} else {
				RoundScore[i].text = string.Empty + ScoreGet;
				PlayerPrefs.SetInt("ConsecutiveStrikes", 0);
			}
		}
		// Saved after the loop so the spare test above still read the previous roll's value.
		PlayerPrefs.SetInt("ScoreGetd" + RoundCount, ScoreGet);
	}
	//----This function is to display round score----//
	void ScoreGetDisplay(){
		for (int i=0; i<RoundCount; i++) {
			// Rebuilds every mark from the stored pins and flags rather than from ScoreGet.
			if (PlayerPrefs.GetInt("ScoreGetd" + (i + 1)) > 9 && PlayerPrefs.GetInt ("StrikeIndication" + (i + 1)) > 0) {
				RoundScore[i].text = "X";
			}else if (PlayerPrefs.GetInt("ScoreGetd"+(i+1))<1) {
				// Slot i is roll i+1, so StrikeIndication+i is the roll just before it; for slot 0
				// that key is 0.
				if(PlayerPrefs.GetInt("StrikeIndication"+i)>0){
					RoundScore[i].text = string.Empty;
				}
				else{
				    RoundScore[i].text = "-";
				}
			}
			else if (PlayerPrefs.GetInt ("SpareIndication" + (i + 1)) > 0) {
				RoundScore [i].text = "/";
			} else if (RoundCount == 20 && PlayerPrefs.GetInt ("StrikeIndication" + (i + 1)) > 0) {
				RoundScore[i].text = "X";
			} else {
				RoundScore [i].text = string.Empty + PlayerPrefs.GetInt ("ScoreGetd" + (i + 1));
			}
		}
	}

	void Total_Scoreing()//----This function is to count total point of each fram
	{
		//----Player 1----//
		if (RoundCount % 2 != 0 && RoundCount > 1) {
			if (PlayerPrefs.GetInt ("SpareIndication" + (RoundCount - 1)) > 0) {
				// Spare bonus, e.g. roll 5 after 6 and 4 with ScoreGet 7 gives 17; with FrameCount
				// 2 that goes into TotalScore2 on top of TotalScore1.
				Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 2)) + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + ScoreGet;
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 4)) > 0 && RoundCount < 21) {
				// Two strikes in a row plus this ball, e.g. strikes on rolls 3 and 5 then 8 gives
				// 28, stored for the frame before last (FrameCount-1).
				Frame = 20 + ScoreGet;
				PlayerPrefs.SetInt ("TotalScore" + (FrameCount - 1), Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 2)));
			}
			if (RoundCount == 21 && PlayerPrefs.GetInt ("SpareIndication" + (RoundCount - 1)) > 0) {
				Frame = ScoreGet + (PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 2)));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
			if (RoundCount == 21 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0) {
				Frame = ScoreGet + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 2)) + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1));
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
		} else if (RoundCount % 2 == 0 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) < 1) && (PlayerPrefs.GetInt ("SpareIndication" + RoundCount) < 1)) {
			if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 3)) > 0) {
				// A strike on the previous frame's first ball (R-3) takes the 10 plus both balls
				// of this frame, e.g. roll 6 after a strike on 3, rolls 3 and 4 give 17.
				Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt ("ScoreGetd" + RoundCount);
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
			// Raises the frame counter so the open frame's own total lands in the next key; the
			// later steps see this raised value.
			FrameCount = FrameCount+1;
			Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + ScoreGet;
			PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
		} else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt ("SpareIndication" + RoundCount) > 0) {
			// The spare itself waits for the next ball; only an earlier strike is settled here.
			if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 3)) > 0) {
				Frame = PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt ("ScoreGetd" + RoundCount);
				PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
			}
		} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 3)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) > 0 && RoundCount == 20) {
			Frame = 20 + ScoreGet;
			PlayerPrefs.SetInt ("TotalScore" + FrameCount, Frame + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
		}
	}
	//----This function is to calculate total point of each fram----//
	void TotalScoreDisplay()
	{
		// Each branch mirrors a case in Total_Scoreing and copies the totals just written into
		// TotalSave keys; slot texts set here are redrawn by SaveTotal.
		if (RoundCount % 2 != 0 && RoundCount > 1 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) < 1)) {
			for (int i = 0; i < FrameCount; i++) {
				// Every slot gets the newest total; SaveTotal then gives each slot its own frame's
				// value.
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + FrameCount);
			}
			PlayerPrefs.SetInt ("TotalSave" + (FrameCount), PlayerPrefs.GetInt ("TotalScore" + (FrameCount)));
		} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 4)) > 0 && RoundCount < 21) {
			for (int i = 0; i < (FrameCount - 1); i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1));
			}
			PlayerPrefs.SetInt ("TotalSave" + (FrameCount - 1), PlayerPrefs.GetInt ("TotalScore" + (FrameCount - 1)));
		} else if (RoundCount % 2 == 0 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1))  < 1) && (PlayerPrefs.GetInt ("SpareIndication" + RoundCount) < 1)) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + (i + 1));
				PlayerPrefs.SetInt ("TotalSave" + (i + 1), PlayerPrefs.GetInt ("TotalScore" + (i + 1)));
			}
		} else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt ("SpareIndication" + RoundCount) > 0) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + (i + 1));
				PlayerPrefs.SetInt ("TotalSave" + (i + 1), PlayerPrefs.GetInt ("TotalScore" + (i + 1)));
			}
		} else if (RoundCount == 21 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + (i + 1));
				PlayerPrefs.SetInt ("TotalSave" + (i + 1), PlayerPrefs.GetInt ("TotalScore" + (i + 1)));
			}
		} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 3)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) > 0 && RoundCount == 20) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalScore" + FrameCount);
			}
			PlayerPrefs.SetInt ("TotalSave" + FrameCount, PlayerPrefs.GetInt ("TotalScore" + FrameCount));
		}
	}
	
	//----This function is to save total point of each fram----//
	void SaveTotal()
	{
		// Redraws each shown frame box from its own TotalSave key, leaving boxes of unsettled
		// frames alone.
		if (RoundCount % 2 != 0 && RoundCount > 1 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) < 1)) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 4)) > 0) {
			for (int i = 0; i < (FrameCount - 1); i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		} else if (RoundCount % 2 == 0 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) < 1) && (PlayerPrefs.GetInt ("SpareIndication" + RoundCount) < 1)) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		} else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt ("SpareIndication" + RoundCount) > 0) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		} else if (RoundCount == 21 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0) {
			for (int i = 0; i < FrameCount; i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		} else if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 3)) > 0 && PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) > 0 && RoundCount == 20) {
			// Stops one frame short, since the strike on roll 19 leaves frame 10 unsettled.
			for (int i = 0; i < (FrameCount -1); i++) {
				FrameScore [i].text = string.Empty + PlayerPrefs.GetInt ("TotalSave" + (i + 1));
			}
		}
	}
	//----This function is for LeaderBoardScoreIndicator----//
	void ScoreTotal (){
		// A later branch also handles roll 20 because it is even, and its result is what stays
		// shown and saved.
		if (RoundCount == 20 && (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) < 1) && (PlayerPrefs.GetInt ("SpareIndication" + RoundCount) < 1)) {
			LB_score = PlayerPrefs.GetInt ("TotalSave" + FrameCount);
			TotalScore.text = string.Empty + LB_score;
			PlayerPrefs.SetInt ("LBoard_score", LB_score);
		}
		if (RoundCount % 2 == 0) {
			if (PlayerPrefs.GetInt ("SpareIndication" + RoundCount) > 0) {
				// Settled total plus the ten pins of the pending spare, e.g. TotalSave2 of 30 with
				// 6 then 4 shows 40.
				LB_score = PlayerPrefs.GetInt ("TotalSave" + FrameCount) + ScoreGet + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1));
				TotalScore.text = string.Empty + LB_score;
				PlayerPrefs.SetInt("LBoard_score", LB_score);
			} else {
				// The open-frame branch of Total_Scoreing already raised FrameCount, so
				// FrameCount-1 is the last settled frame before these two balls.
				LB_score = PlayerPrefs.GetInt ("TotalSave" + (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 1)) > 0 ? FrameCount : FrameCount - 1)) + ScoreGet + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1));
				TotalScore.text = string.Empty + LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
		} else if (RoundCount % 2 != 0) {
			if (PlayerPrefs.GetInt ("StrikeIndication" + (RoundCount - 2)) > 0) {
				// A strike two rolls back is still open, so its 10 and both balls after it are
				// added to the last settled total.
				LB_score = PlayerPrefs.GetInt ("TotalSave" + (FrameCount - 1)) + PlayerPrefs.GetInt ("ScoreGetd" + (RoundCount - 1)) + 10 + ScoreGet;
				TotalScore.text = string.Empty + LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			} else if (RoundCount == 21 && PlayerPrefs.GetInt ("SpareIndication" + (RoundCount - 1)) > 0) {
				LB_score = PlayerPrefs.GetInt ("TotalSave" + (FrameCount - 1)) + 10 + ScoreGet;
				TotalScore.text = string.Empty + LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			} else {
				// Otherwise the settled total plus this ball's stored pins.
				LB_score = PlayerPrefs.GetInt ("TotalSave" + FrameCount) + PlayerPrefs.GetInt ("ScoreGetd" + RoundCount);
				TotalScore.text = string.Empty + LB_score;
				PlayerPrefs.SetInt ("LBoard_score", LB_score);
			}
		}
	}
}
