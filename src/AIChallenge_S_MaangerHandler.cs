/*
 * Handles the score board after a throw and decides who throws next. Enabling it disables
 * AIChallengeManager, advances the active side's round counter, and adds to its frame counter
 * every second round. For some rounds the board hides for a second and then moves on by itself;
 * otherwise it waits for the next button. Moving on calls PlayerTurnPlus or AiTurnPlus, which pass
 * the turn through PlayerTurn in PlayerPrefs. After the AI's move, GameOvercall checks whether the
 * game has ended.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AIChallenge_S_MaangerHandler : MonoBehaviour {
	int playerTurn;
	int RoundCount;
	int ScoreGet;
	public GameObject SB_1;
	public GameObject SB_2;
	public GameObject GameOver;
	public GameObject PlayerTurnMsg;
	public GameObject TimeUpMessage;
	bool isover;
	public GameObject SoundManager;
	public GameObject AICh_manager;
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable()
	{
		AICh_manager.GetComponent<AIChallengeManager>().enabled=false;
		playerTurn = PlayerPrefs.GetInt("PlayerTurn");
		ScoreGet = PlayerPrefs.GetInt("PinCount");
		if (playerTurn % 2 == 0) 
		{
			SB_2.SetActive(true);
			RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
			int Str = PlayerPrefs.GetInt("AIStrikeIndication" + 19);
			int Sp = PlayerPrefs.GetInt("AISpareIndication" + 20);
			// Auto-advance happens on an odd round below 21, or on round 20 with the strike or
			// spare flag set. Example: round 1 with fewer than 10 pins is odd, so the board hides.
			// RoundAndFramePlus makes the round 2, and PlayerTurnPlus then keeps the turn for the
			// next roll.
			if ((RoundCount % 2 != 0 && RoundCount<21) ||
				(RoundCount ==20 && Str>0) ||(RoundCount ==20 && Sp >0)) 
			{
				SB_2.GetComponent<Image>().enabled=false;
				SB_2.transform.GetChild(0).gameObject.SetActive(false);
				SB_2.transform.GetChild(1).GetComponent<Image>().enabled=false;
				// The coroutine runs a second later, after RoundAndFramePlus below has already
				// stored the incremented counter that the turn logic reads.
				StartCoroutine(WaitForAIPlayer());
			
		   }
		   else
		   {
			   TimeUpMessage.SetActive(false);
			}
		}
		else 
		{
			
			SB_1.SetActive(true);
			RoundCount = PlayerPrefs.GetInt("RoundCounter");
			int Str = PlayerPrefs.GetInt("StrikeIndication" + 19);
			int Sp = PlayerPrefs.GetInt("SpareIndication" + 20);
			
			if ((RoundCount % 2 != 0 && RoundCount<21)||
				(RoundCount ==20 && Str>0) ||(RoundCount ==20 && Sp >0)) 
			{
				
				SB_1.GetComponent<Image>().enabled=false;
				SB_1.transform.GetChild(0).gameObject.SetActive(false);
				SB_1.transform.GetChild(1).GetComponent<Image>().enabled=false;
				StartCoroutine(WaitForPlayer());
				
			}
			else
			{
				TimeUpMessage.SetActive(false);
			}
		}
		// Runs on every enable, whichever branch was taken above.
		RoundAndFramePlus();
	}

	void Update () {

	}
	
	IEnumerator WaitForPlayer()
	{
		yield return new WaitForSeconds(1);
		SB_1.GetComponent<Image>().enabled=true;
		SB_1.transform.GetChild(0).gameObject.SetActive(true);
		SB_1.transform.GetChild(1).GetComponent<Image>().enabled=true;
		OnPlayerNextClick();
		
	}
	IEnumerator WaitForAIPlayer()
	{
		yield return new WaitForSeconds(1);
		SB_2.GetComponent<Image>().enabled=true;
		SB_2.transform.GetChild(0).gameObject.SetActive(true);
		SB_2.transform.GetChild(1).GetComponent<Image>().enabled=true;
		OnAiNextClick();
		
	}
	
	public void OnPlayerNextClick()
	{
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
		GameOvercall();
		
		
		SB_2.SetActive(false);
		if (!isover) 
		{
			PlayerTurnMsg.SetActive(true);
			TimeUpMessage.SetActive(false);
		}			
		this.gameObject.SetActive(false);
		
		
	}
	/// <summary>
	/// Adds one to the active side's round and, when the old value was even, one to its frame:
	/// round 2 becomes 3 with a new frame, while round 1 becomes 2 without one.
	/// </summary>
	void RoundAndFramePlus()
	{
		if (playerTurn % 2 == 0) 
		{
			
			RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
			PlayerPrefs.SetInt("AIRoundCounter",RoundCount+1);
			if(RoundCount%2==0)
			{
				int FC = PlayerPrefs.GetInt("AIFrameCounter");
				PlayerPrefs.SetInt("AIFrameCounter",FC+1);
			}
		}
		else 
		{

			RoundCount = PlayerPrefs.GetInt("RoundCounter");
			PlayerPrefs.SetInt("RoundCounter",RoundCount+1);
			if(RoundCount%2==0)
			{
				int FC = PlayerPrefs.GetInt("FrameCounter");
				PlayerPrefs.SetInt("FrameCounter",FC+1);
			}
		}
	}
	
	/// <summary>
	/// Reads the counter RoundAndFramePlus already advanced. On an odd round above 1, the turn
	/// passes unless the 19 strike or 20 spare flag is set. A PinCount above 9 on any other round
	/// below 19 passes the turn and moves round and frame one step further; for example, ten pins
	/// from round 1 leave 2, which becomes 3. Past round 21 the turn also passes.
	/// </summary>
	void PlayerTurnPlus()
	{
		int RoundCount = PlayerPrefs.GetInt("RoundCounter");
		if (RoundCount > 1  && RoundCount% 2 != 0) 
		{
			int spare = PlayerPrefs.GetInt("SpareIndication" + 20);
			int Str = PlayerPrefs.GetInt("StrikeIndication" + 19);

			if (Str <1 && spare <1) 
			{
				playerTurn = playerTurn +1;
				PlayerPrefs.SetInt ("PlayerTurn", playerTurn);

			}
		}
		else if( ScoreGet > 9 && RoundCount<19)
		{

			playerTurn = playerTurn +1;
			PlayerPrefs.SetInt("PlayerTurn",playerTurn);
			RoundCount ++;
			PlayerPrefs.SetInt("RoundCounter",RoundCount);
			int FC = PlayerPrefs.GetInt("FrameCounter");
			PlayerPrefs.SetInt("FrameCounter",FC+1);
		}
		if(RoundCount>21)
		{
			playerTurn = playerTurn +1;
			PlayerPrefs.SetInt("PlayerTurn",playerTurn);

		}

	}

	/// <summary>
	/// The game ends when the AI's round reaches 21 with neither the 19 strike nor the 20 spare
	/// flag set, or when it goes past 21. isover then keeps the next turn message hidden.
	/// </summary>
	void GameOvercall() {
		int AIRoundCount = PlayerPrefs.GetInt ("AIRoundCounter");
		if (AIRoundCount == 21 && PlayerPrefs.GetInt ("AIStrikeIndication" + 19) < 1 && PlayerPrefs.GetInt ("AISpareIndication" + 20) < 1) 
		{
			GameOver.SetActive (true);		
			isover = true;
		}
		else if(AIRoundCount>21)
		{
			GameOver.SetActive (true);		
			isover = true;
		}

	}
	
	/// <summary>
	/// Applies PlayerTurnPlus's first two rules to the AI keys, without the pass past round 21.
	/// </summary>
	void AiTurnPlus()
	{
		int RoundCount = PlayerPrefs.GetInt("AIRoundCounter");
		
		if (RoundCount > 1  && RoundCount% 2 != 0) 
		{
			int spare = PlayerPrefs.GetInt("AISpareIndication" + 20);
			int Str = PlayerPrefs.GetInt("AIStrikeIndication" + 19);

			if (Str <1 && spare <1) 
			{
				
				playerTurn = playerTurn +1;
				
				PlayerPrefs.SetInt ("PlayerTurn", playerTurn);
			}
		}
		else if( ScoreGet > 9 && RoundCount<19)
		{

			playerTurn = playerTurn +1;
	
			PlayerPrefs.SetInt("PlayerTurn",playerTurn);
			RoundCount ++;
			PlayerPrefs.SetInt("AIRoundCounter",RoundCount);
			int FC = PlayerPrefs.GetInt("AIFrameCounter");
			PlayerPrefs.SetInt("AIFrameCounter",FC+1);
		}
		
	}
	
}
