/*
 * Shows the AI player's bowling scorecard each time this object is enabled, rebuilding it from
 * values kept in PlayerPrefs. OnEnable reads the pins from the latest roll and the roll and frame
 * counters, then calls a fixed chain of methods. ScoreCounting and ScoreGetDisplay store and draw
 * the roll marks. Total_Scoreing and TotalScoreDisplay work out cumulative frame totals and copy
 * them into saved keys, which SaveTotal then draws. ScoreTotal computes the running total shown in
 * TotalScore. All state is shared through per-roll and per-frame PlayerPrefs keys plus the
 * RoundCount, ScoreGet and FrameCount fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIChPlayer2_ScoreManager : MonoBehaviour {

	/// <summary>
	/// One text cell per roll, indexed from zero, so roll n is drawn in cell n-1; it needs at least
	/// RoundCount entries.
	/// </summary>
	public Text[] RoundScore;
	/// <summary>
	/// One cumulative-total cell per frame, indexed from zero; it needs at least FrameCount
	/// entries.
	/// </summary>
	public Text[] FrameScore;
	int RoundCount;
	int ScoreGet;
	int FrameCount;
	int TotalPin;
	int total ;

	/// <summary>
	/// Scratch value for the frame score being added to the running total; it is overwritten on
	/// every branch that uses it.
	/// </summary>
	int Frame;
	public Text PlayerName ;
	public Image Flag;
	public Sprite[] FlagSprite;

    GameObject LeaderBoard;
    public Image NextBtnImg;
    GameObject LeaderBoardObj;
    public Text TotalScore;
    int LB_score;
    GameObject gameOverObj;
    public Text RoundNotext;

    void Start(){
	}

    /// <summary>
    /// The calls below must run in this order, because each step reads PlayerPrefs keys or
    /// FrameCount values written by the step before it.
    /// </summary>
    void OnEnable()
    {


        ProfileValue();

        // Pins knocked down on the roll just thrown.
        ScoreGet = PlayerPrefs.GetInt("PinCount");

        RoundCount = PlayerPrefs.GetInt("AIRoundCounter"); //number of round in other
        FrameCount = PlayerPrefs.GetInt("AIFrameCounter"); //number of frame in other
        // A counter above 10 is shown one lower, so for example 11 reads "Frame: 10 / 10" during
        // the bonus roll.
        if(FrameCount > 10)
        {
            RoundNotext.text = "Frame: "+(FrameCount-1).ToString()+" / 10 ";
        }
        else
        {
            RoundNotext.text = "Frame: " + FrameCount.ToString() + " / 10 ";
        }
       
        // From here on FrameCount is one less than the stored counter, and the scoring methods
        // index frame totals from this value.
        FrameCount =  FrameCount - 1;
        ScoreCounting ();
        ScoreGetDisplay ();
        Total_Scoreing ();
        TotalScoreDisplay ();
        SaveTotal ();
        ScoreTotal();
    }

    /// <summary>
    /// The flag index must be a valid index into FlagSprite.
    /// </summary>
    void ProfileValue()
    {
        int id = PlayerPrefs.GetInt("AIFLAGCOUNT");
        Flag.sprite = FlagSprite[id];
        PlayerName.text = " " + PlayerPrefs.GetString("AIPlayerNamess");
    }

    void Update(){
    }

    /// <summary>
    /// Marks the current roll as X, /, - or its pin count, sets the strike or spare flag for that
    /// roll number, and stores the pins under AIScoreGetd plus the roll number.
    /// </summary>
    void ScoreCounting(){
		for (int i = 0; i<RoundCount; i++){

			// An odd roll is the first ball of a frame, so 10 pins there is a strike.
			if (RoundCount%2 != 0 && ScoreGet > 9){
				RoundScore[i].text = "X";
				PlayerPrefs.SetInt ("AIStrikeIndication" +RoundCount, 1);
			}else if (ScoreGet < 1){
				if (PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount-2)) >0){
					RoundScore[i].text = string.Empty;
				}else{
					RoundScore[i].text = "-";
				}
			}else if (ScoreGet == (10-PlayerPrefs.GetInt ("AIScoreGetd" +(RoundCount-1))) && RoundCount%2 == 0 ||((RoundCount == 21) && PlayerPrefs.GetInt("AISpareIndication" +(RoundCount-1)) <1 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount-2)) <1)){
				RoundScore[i].text = "/";
				PlayerPrefs.SetInt ("AISpareIndication" +RoundCount, 1);
			}else if (RoundCount == 20 && ScoreGet > 9){
				RoundScore[i].text = "X";
				PlayerPrefs.SetInt ("AIStrikeIndication" +RoundCount, 1);
			}else{
				RoundScore[i].text = string.Empty + ScoreGet;
			}
		}

		// Later methods read this stored value, including AIScoreGetd for the current roll, so it
		// must be written before they run.
		PlayerPrefs.SetInt ("AIScoreGetd" +RoundCount, ScoreGet);
	}

	/// <summary>
	/// Redraws every roll cell from the stored pins and flags, replacing whatever ScoreCounting
	/// wrote into earlier cells.
	/// </summary>
	void ScoreGetDisplay(){
		for(int i =0; i<RoundCount; i++){
			if (PlayerPrefs.GetInt("AIScoreGetd" +(i+1)) >9 && PlayerPrefs.GetInt("AIStrikeIndication" +(i+1)) >0){
				RoundScore[i].text = "X";
			}else if (PlayerPrefs.GetInt("AIScoreGetd" +(i+1)) < 1){
				// Cell i shows roll i+1, so this reads the strike flag of the roll before it.
				if (PlayerPrefs.GetInt("AIStrikeIndication" +(i)) >0){
					RoundScore[i].text = string.Empty;
				}else{
					RoundScore[i].text = "-";
				}
			}else if (PlayerPrefs.GetInt("AISpareIndication" +(i+1))>0){
				RoundScore[i].text = "/";
			}else if (RoundCount == 20 && PlayerPrefs.GetInt("AIStrikeIndication" +(i+1))>0){
				RoundScore[i].text = "X";
			}else {
				RoundScore[i].text = string.Empty + PlayerPrefs.GetInt("AIScoreGetd" +(i+1));
			}
		}
	}

	/// <summary>
	/// Adds finished frame scores to a cumulative total stored under AITotalScore plus the frame
	/// index. A missing key reads as 0, so the first frame adds onto 0.
	/// </summary>
	void Total_Scoreing (){

            // An odd roll after the first starts a new frame, which can settle a spare or double
            // strike waiting on this ball.
            if (RoundCount % 2 != 0 && RoundCount > 1)
            {
                if (PlayerPrefs.GetInt("AISpareIndication" + (RoundCount - 1)) > 0)
                {
                    // Spare bonus: for example, 7 and 3 followed by 5 gives a frame of 15, added
                    // to the previous total.
                    Frame = PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 2)) + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1)) + ScoreGet;
                    PlayerPrefs.SetInt("AITotalScore" + (FrameCount), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
                }
                else if (PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 2)) > 0 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 4)) > 0 && RoundCount < 21)
                {
                    // Two strikes in a row plus this ball: X, X, then 7 gives 27 for the older
                    // strike's frame, which is stored one index back.
                    Frame = 20 + ScoreGet;
                    PlayerPrefs.SetInt("AITotalScore" + (FrameCount - 1), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 2)));
                }
                if ((RoundCount == 21) && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount - 1)) > 0)
                {

                    Frame = ScoreGet + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1)) + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 2));
                    PlayerPrefs.SetInt("AITotalScore" + (FrameCount), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
                }
                if (RoundCount == 21 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 2)) > 0)
                {

                    Frame = ScoreGet + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 2)) + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1));
                    PlayerPrefs.SetInt("AITotalScore" + (FrameCount), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
                }

            }

            else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 1)) < 1 && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount)) < 1)
            {
                // A strike in the previous frame is settled by both balls of this open frame: X
                // then 3 and 4 gives 17.
                if (PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 3)) > 0)
                {
                    Frame = PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount));
                    PlayerPrefs.SetInt("AITotalScore" + FrameCount, Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
                }
                // Moves FrameCount forward so the open frame gets the next index. The later
                // methods see this new value.
                FrameCount = FrameCount + 1;
                Frame = PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1)) + ScoreGet;
                PlayerPrefs.SetInt("AITotalScore" + (FrameCount), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
            }

            else if (RoundCount % 2 == 0 && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount)) > 0)
            {
                // A spare frame still waits for its bonus ball, so only a pending strike from the
                // frame before is settled here.
                if (PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 3)) > 0)
                {
                    Frame = PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount - 1)) + 10 + PlayerPrefs.GetInt("AIScoreGetd" + (RoundCount));
                    PlayerPrefs.SetInt("AITotalScore" + (FrameCount), Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
                }
            }

            else if (PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 3)) > 0 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 1)) > 0 && RoundCount == 20)
            {
                // Tenth frame with strikes on rolls 17 and 19: the frame scores 20 plus this ball.
                Frame = 20 + ScoreGet;
                PlayerPrefs.SetInt("AITotalScore" + FrameCount, Frame + PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));
            }

        


    }

	/// <summary>
	/// Copies the totals just computed into AITotalSave keys and writes them into the frame cells.
	/// Which keys are copied depends on the same roll and flag cases as Total_Scoreing.
	/// </summary>
	void TotalScoreDisplay (){
		// Here every cell gets the latest total, and SaveTotal then rewrites each cell from its
		// own saved entry.
		if (RoundCount % 2 != 0 && RoundCount > 1 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 2)) <1){
			for(int i = 0; i<FrameCount; i++){
				FrameScore[i].text =string.Empty + PlayerPrefs.GetInt ("AITotalScore" +FrameCount);

			}
			PlayerPrefs.SetInt ("AITotalSave" + FrameCount, PlayerPrefs.GetInt("AITotalScore" + FrameCount));

		}else if(PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 2)) >0 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 4)) >0 && RoundCount < 21){
			
			// After a double strike, only frames up to FrameCount-1 are settled, so the newest
			// frame cell is left untouched.
			for (int i = 0; i < (FrameCount -1); i++){
				FrameScore[i].text =string.Empty + PlayerPrefs.GetInt ("AITotalScore" + (FrameCount - 1));
			}
			PlayerPrefs.SetInt ("AITotalSave" + (FrameCount - 1), PlayerPrefs.GetInt("AITotalScore" + (FrameCount - 1)));

		}else if(RoundCount %2 == 0 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 1)) <1 && PlayerPrefs.GetInt("AISpareIndication" +(RoundCount)) <1){
			// An open frame settles every frame up to FrameCount, so each saved entry is refreshed
			// one by one.
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalScore" +(i+1));
				PlayerPrefs.SetInt ("AITotalSave" + (i+1), PlayerPrefs.GetInt("AITotalScore" + (i+1)));
			}
		}else if (RoundCount %2 ==0 && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount))>0){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalScore" +(i+1));
				PlayerPrefs.SetInt ("AITotalSave" + (i+1), PlayerPrefs.GetInt("AITotalScore" + (i+1)));
			}
		}else if (RoundCount == 21 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount -2)) >0){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalScore" +(i+1));
				PlayerPrefs.SetInt ("AITotalSave" + (i+1), PlayerPrefs.GetInt("AITotalScore" + (i+1)));
			}
		}else if (PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 3))>0 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount -1)) >0 && RoundCount == 20){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalScore" + FrameCount);
			}
			PlayerPrefs.SetInt ("AITotalSave" + FrameCount, PlayerPrefs.GetInt("AITotalScore" + FrameCount));

		}

	}

	/// <summary>
	/// Redraws the frame cells from AITotalSave using the same case tests as TotalScoreDisplay.
	/// Cells for frames not yet settled are not written.
	/// </summary>
	void SaveTotal(){
		if (RoundCount % 2 != 0 && RoundCount > 1 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 2)) <1){
			for(int i = 0; i<FrameCount; i++){
				FrameScore[i].text =string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}else if (PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 2)) >0 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 4)) >0){
			for (int i = 0; i < (FrameCount -1); i++){
				FrameScore[i].text =string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}else if (RoundCount % 2 ==0 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 1)) <1 && PlayerPrefs.GetInt("AISpareIndication" +(RoundCount)) <1){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}else if (RoundCount % 2 ==0 && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount))>0){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}else if (RoundCount == 21 && PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount -2)) >0){
			for (int i = 0; i<FrameCount; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}else if (PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount - 3))>0 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount -1)) >0 && RoundCount == 20){
			for (int i = 0; i<FrameCount -1; i++){
				FrameScore[i].text = string.Empty + PlayerPrefs.GetInt ("AITotalSave" +(i+1));
			}
		}
	}


	/// <summary>
	/// Computes the running total shown to the player, including pins from a frame that is not yet
	/// settled, and saves it as AILBoard_score.
	/// </summary>
	void ScoreTotal (){
		int sumtotal;

        // Roll 20 is even, so the block below also runs, and its values are the ones left in
        // place.
        if (RoundCount == 20 && PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 1)) < 1 && PlayerPrefs.GetInt("AISpareIndication" + (RoundCount)) < 1)
        {

            sumtotal = PlayerPrefs.GetInt("AITotalSave" + FrameCount);
            TotalScore.text = string.Empty + sumtotal;
            PlayerPrefs.SetInt("AILBoard_score", sumtotal);
        }
            if (RoundCount %2 == 0){
            if (PlayerPrefs.GetInt("AISpareIndication" +(RoundCount))> 0){
				sumtotal = PlayerPrefs.GetInt("AITotalSave" + FrameCount) + ScoreGet + PlayerPrefs.GetInt("AIScoreGetd" +(RoundCount-1));
				TotalScore.text = string.Empty +  sumtotal;
                PlayerPrefs.SetInt("AILBoard_score", sumtotal);

            }
            else{
				// The saved total is taken at FrameCount when the previous roll was a strike, and
				// at FrameCount-1 otherwise, before adding both balls of this frame.
				sumtotal = PlayerPrefs.GetInt ("AITotalSave" + (PlayerPrefs.GetInt("AIStrikeIndication" +(RoundCount -1)) > 0 ? FrameCount : FrameCount -1)) + ScoreGet + PlayerPrefs.GetInt("AIScoreGetd" +(RoundCount -1));
				TotalScore.text = string.Empty +  sumtotal;
                PlayerPrefs.SetInt("AILBoard_score", sumtotal);
            }
		}else if ( RoundCount %2 != 0){
			if (PlayerPrefs.GetInt("AIStrikeIndication" + (RoundCount - 2))>0){
				// A strike two rolls back is not settled yet, so its 10, the roll between and this
				// ball are added onto the last saved total.
				sumtotal = PlayerPrefs.GetInt("AITotalSave" + (FrameCount - 1))+ PlayerPrefs.GetInt("AIScoreGetd" +(RoundCount -1)) + 10 + ScoreGet;
				TotalScore.text =string.Empty +  sumtotal;
                PlayerPrefs.SetInt("AILBoard_score", sumtotal);
            }
			else if ((RoundCount == 21) && PlayerPrefs.GetInt("AISpareIndication" +(RoundCount -1))>0){
				// Bonus ball after a tenth-frame spare: the last saved total plus 10 for the spare
				// plus this ball.
				sumtotal = PlayerPrefs.GetInt("AITotalSave" + (FrameCount -1)) + 10 + ScoreGet;
				TotalScore.text = string.Empty +  sumtotal;
                PlayerPrefs.SetInt("AILBoard_score", sumtotal);
            }else{
				// Otherwise this is a first ball with nothing pending, so its stored pins are
				// added to the saved total for FrameCount.
				sumtotal = PlayerPrefs.GetInt("AITotalSave" + FrameCount) + PlayerPrefs.GetInt("AIScoreGetd" +(RoundCount));
				TotalScore.text =string.Empty + sumtotal;
                PlayerPrefs.SetInt("AILBoard_score", sumtotal);
            }
		}
	}

}
