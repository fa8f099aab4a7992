/*
 * Shows the scoreboard for whichever player just bowled, advances that player's round and frame
 * counters in PlayerPrefs, and decides whether the turn passes to the other player. OnEnable picks
 * player 1 (odd PlayerTurn, unprefixed keys) or player 2 (even PlayerTurn, "AI"-prefixed keys),
 * adds one to the round counter, and either continues automatically after one second or leaves the
 * board up for a button press. Both continue paths play a click sound, update PlayerTurn, and hide
 * the board and this object; player 2's path also checks for game over. All state lives in
 * PlayerPrefs, which Twoplayer_TurnMessage reads next.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Constructs unique  boards for each player after their respective round
/// </summary>
public class TwoPlayer_S_MaangerHandler : MonoBehaviour {
	/// <summary>
	/// Parity selects the player: odd means player 1 and the unprefixed keys, even means player 2
	/// and the "AI"-prefixed keys.
	/// </summary>
	private int playerTurn;
	private int RoundCount;
	/// <summary>
	/// Pin count read on enable; a value above 9 on a first ball lets the turn methods end the
	/// frame early.
	/// </summary>
	private int ScoreGet;
	public GameObject SB_1;
	public GameObject SB_2;
	public GameObject GameOver, PlayerTurnMsg,TimeUpMessage;
	/// <summary>
	/// Set by GameOvercall so OnAiNextClick does not show the next turn message over the game over
	/// screen.
	/// </summary>
	private bool isover = false;


	public GameObject SoundManager;

	public GameObject TwoPlayerManager;

	// Use this for initialization
	void Start () {
		
	}
	void OnEnable () {


		// Stops the play manager while the scoreboard is up; Twoplayer_TurnMessage enables it
		// again.
		TwoPlayerManager.GetComponent<TwoPlayerManager>().enabled = false;
		
		playerTurn = PlayerPrefs.GetInt("PlayerTurn");
		ScoreGet =PlayerPrefs.GetInt("PinCount");
     if(playerTurn % 2 == 0)
     {
         SB_2.SetActive(true);
         RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
         // Concatenation gives the key "AIStrikeIndication19"; a missing key reads as 0.
         int StrikeIndication = PlayerPrefs.GetInt("AIStrikeIndication"+ 19);

         int SpareIndication = PlayerPrefs.GetInt("AISpareIndication"+ 20);
         // An odd counter below 21, or round 20 with the strike or spare flag set, takes the
         // automatic path: the board's images are hidden and a coroutine continues after one
         // second without a press. Otherwise the board stays visible until the next button is
         // used.
         if((RoundCount % 2 != 0 && RoundCount < 21)||(RoundCount == 20 && StrikeIndication > 0) || (RoundCount == 20 && SpareIndication >0))
         {
             SB_2.GetComponent<UnityEngine.UI.Image>().enabled = false;
             SB_2.transform.GetChild(0).gameObject.SetActive(false);
             SB_2.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = false;
             StartCoroutine(WaitForAIPlayer());
         }
		else 
		TimeUpMessage.SetActive(false);

         

     }
     else
     {
         SB_1.SetActive(true);
         RoundCount = PlayerPrefs.GetInt("RoundCounter");
         int StrikeIndication = PlayerPrefs.GetInt("StrikeIndication"+ 19);

         int SpareIndication = PlayerPrefs.GetInt("SpareIndication"+ 20);
         if((RoundCount % 2 != 0 && RoundCount < 21)||(RoundCount == 20 && StrikeIndication > 0) || (RoundCount == 20 && SpareIndication >0))
         {
             SB_1.GetComponent<UnityEngine.UI.Image>().enabled = false;
             SB_1.transform.GetChild(0).gameObject.SetActive(false);
             SB_1.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = false;
             StartCoroutine(WaitForPlayer());
         }
         else 
		TimeUpMessage.SetActive(false);
     }
      // Runs before the coroutine resumes, so the turn methods later see the already incremented
      // round counter.
      RoundAndFramePlus();
     
	}
	
	// Update is called once per frame
	void Update () {
	
	}
     /// <summary>
     /// Restores the images hidden in OnEnable, then continues exactly as a button press would.
     /// </summary>
     IEnumerator WaitForPlayer()
	{
      yield return new WaitForSeconds(1f);
      SB_1.GetComponent<UnityEngine.UI.Image>().enabled = true;
      SB_1.transform.GetChild(0).gameObject.SetActive(true);
      SB_1.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;

		OnPlayerNextClick();
	}
     IEnumerator WaitForAIPlayer()
	{
      yield return new WaitForSeconds(1f);
      SB_2.GetComponent<UnityEngine.UI.Image>().enabled = true;
      SB_2.transform.GetChild(0).gameObject.SetActive(true);
      SB_2.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;

		OnAiNextClick();
	}
	/// <summary>
	/// The turn check runs before the board is hidden; deactivating this object lets OnEnable run
	/// again the next time it is shown.
	/// </summary>
	public void OnPlayerNextClick(){

		SoundManager.GetComponent<SoundManager>().buttonClick();
		PlayerTurnPlus();

		SB_1.SetActive(false);

            PlayerTurnMsg.SetActive(true);
			TimeUpMessage.SetActive(false);
            
        
		this.gameObject.SetActive(false);
	}
	public void OnAiNextClick()
	{
		SoundManager.GetComponent<SoundManager>().buttonClick();
		AiTurnPlus();
		// Must follow AiTurnPlus, which can advance the AI round counter this check reads.
		GameOvercall();
		SB_2.SetActive(false);
		if(!isover)
		{
			PlayerTurnMsg.SetActive(true);
			TimeUpMessage.SetActive(false);	
		}
		this.gameObject.SetActive(false);
	}
	void RoundAndFramePlus()
	{
		if(playerTurn %  2 == 0)
        {

            RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
            PlayerPrefs.SetInt("AIRoundCounter",  RoundCount + 1);
            // Example: a stored counter of 4 becomes 5 and, since 4 is even, the frame counter
            // also rises by one; a stored 5 becomes 6 with no frame change.
            if(RoundCount % 2 == 0)
            {
                int FrameCount =  PlayerPrefs.GetInt("AIFrameCounter");
                PlayerPrefs.SetInt("AIFrameCounter", FrameCount + 1);
            }
        }
        else
        {

            RoundCount = PlayerPrefs.GetInt("RoundCounter");
            PlayerPrefs.SetInt("RoundCounter",  RoundCount + 1);
            if(RoundCount % 2 == 0)
            {
                int FrameCount =  PlayerPrefs.GetInt("FrameCounter");
                PlayerPrefs.SetInt("FrameCounter", FrameCount + 1);
            }
        }

	}
     void PlayerTurnPlus()
    {
        int RC = PlayerPrefs.GetInt("RoundCounter");
        // An odd counter above 1 follows a second ball, so the turn passes unless the strike flag
        // for 19 or the spare flag for 20 is set.
        if(RC > 1 && (RC % 2 != 0))
        {
          int SpareIndication = PlayerPrefs.GetInt("SpareIndication"+ 20);
          int StrikeIndication = PlayerPrefs.GetInt("StrikeIndication"+ 19);
          if(StrikeIndication < 1 && SpareIndication < 1)
          {
             playerTurn++;
             PlayerPrefs.SetInt("PlayerTurn", playerTurn);
          }

        }
        else
        {
            // On a first ball, 10 pins below round 19 passes the turn and advances round and frame
            // again to skip the unused ball; e.g. counter 2 with 10 pins becomes 3 and the frame
            // counter rises by one.
            if(ScoreGet > 9)
            {
                if(RC < 19)
                {
                    playerTurn++;
                    PlayerPrefs.SetInt("PlayerTurn", playerTurn);
                    RC++;
                    PlayerPrefs.SetInt("RoundCounter", RC);
                    int FrameCount =  PlayerPrefs.GetInt("FrameCounter");
                    PlayerPrefs.SetInt("FrameCounter", FrameCount + 1);
                }

            }
        }
        // Past round 21 the turn passes regardless of the flags.
        if(RC > 21)
        {
            playerTurn++;
            PlayerPrefs.SetInt("PlayerTurn", playerTurn);
        }

    }
    /// <summary>
    /// The game ends after player 2's 21st round when neither AI flag is set, or whenever the
    /// counter is past 21.
    /// </summary>
    void GameOvercall()
    {
         int AIRC = PlayerPrefs.GetInt("AIRoundCounter");
        if(AIRC == 21)
        {
            int StrikeIndication =  PlayerPrefs.GetInt("AIStrikeIndication" + 19);
            int SpareIndication = PlayerPrefs.GetInt("AISpareIndication" + 20);
            if(StrikeIndication < 1 && SpareIndication < 1)
            {        
                GameOver.SetActive(true);                
                isover = true;
            }
        }
        else if(AIRC > 21)
        {
            GameOver.SetActive(true);
            isover = true;
        }

    }
    /// <summary>
    /// Mirrors PlayerTurnPlus over the AI-prefixed keys, but has no check for counters past 21.
    /// </summary>
    void AiTurnPlus()
    {
        int AIRC = PlayerPrefs.GetInt("AIRoundCounter");
        if(AIRC > 1 && (AIRC % 2 != 0) )
        {
            int AISpareIndication = PlayerPrefs.GetInt("AISpareIndication"+ 20);
            int AIStrikeIndication = PlayerPrefs.GetInt("AIStrikeIndication"+ 19);
            if(AIStrikeIndication < 1 && AISpareIndication < 1)
            {
                playerTurn++;
                PlayerPrefs.SetInt("PlayerTurn", playerTurn);
            }
        }
        else{

            if(ScoreGet > 9)
            {
                if(AIRC < 19)
                {
                    playerTurn++;
                    PlayerPrefs.SetInt("PlayerTurn", playerTurn);
                    AIRC++;
                    PlayerPrefs.SetInt("AIRoundCounter", AIRC);
                    int AIFC =  PlayerPrefs.GetInt("AIFrameCounter");
                    PlayerPrefs.SetInt("AIFrameCounter", AIFC + 1);
                }

            }
        }



    }
}
