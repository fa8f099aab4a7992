/*
 * Shows the turn banner before each throw and hands control to AIChallengeManager. A RoundCounter
 * of 0 or less starts a new game, and every counter is set to 1. On a side's odd round, the banner
 * shows the roll within the frame, the frame number, the score and the name. The player's banner
 * waits for a tap in Update, while the AI's dismisses itself after 2.5 seconds. On an even round
 * the banner is skipped and the manager starts at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AIChallenge_TurnMessage : MonoBehaviour {
	public Text RoundCount;
	public Text FrameCount;
	public Text PlayerScore;
	public Text PlayerTurn;
	
	
	int RC;
	int FC;
	int PS;
	public GameObject TurnMessage;
	public GameObject TapToContinue;
	public GameObject planeTouch;
	public GameObject MainCam;
	public GameObject AIch_manager;
	public GameObject AIPlayersound;
	// Use this for initialization
	void Start () {
		
	}

	
	void OnEnable()
	{

		RC =PlayerPrefs.GetInt("RoundCounter");
		if(RC<=0)
		{
			PlayerPrefs.SetInt("PlayerTurn",1);
			PlayerPrefs.SetInt("RoundCounter",1);
			 PlayerPrefs.SetInt("AIRoundCounter",1);
			 PlayerPrefs.SetInt("FrameCounter",1);
			PlayerPrefs.SetInt("AIFrameCounter",1);
		}
			int playerTurn = PlayerPrefs.GetInt("PlayerTurn");

			if(playerTurn%2==0)
			{
			int AIRC =PlayerPrefs.GetInt("AIRoundCounter");
			
				if(AIRC%2!=0)
				{
					playerTwoTurn();
				}
				else
				{

					// Each hand-off moves the camera to the same start position before enabling
					// the manager, whose OnEnable begins the throw.
					MainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
					AIch_manager.GetComponent<AIChallengeManager>().enabled=true;
					this.gameObject.SetActive(false);

			}
			}
			else
			{

				int RoundC =PlayerPrefs.GetInt("RoundCounter");

				if(RoundC%2!=0)
				{
					playerOneTurn();
				}
				else
				{
					MainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
					AIch_manager.GetComponent<AIChallengeManager>().enabled=true;


					this.gameObject.SetActive(false);

				}
			}

		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only the player's banner shows TapToContinue, so a click never cuts short the AI's timed
		// banner.
		if(Input.GetMouseButtonDown(0) && TapToContinue.activeSelf)
		{
			Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
			MainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
			AIch_manager.GetComponent<AIChallengeManager>().enabled=true;
			AIPlayersound.GetComponent<TwoPlayerSound>().startgamesound();

			this.gameObject.SetActive(false);
		}
		
	}

	void playerOneTurn()
	{
		planeTouch.SetActive(true);
		TapToContinue.SetActive(true);
		RC =PlayerPrefs.GetInt("RoundCounter");
		FC =PlayerPrefs.GetInt("FrameCounter");
		// Frame counters keep counting past 10, so the display is capped at 10.
		if(FC > 10)
			FC = 10 ;
		PS = PlayerPrefs.GetInt("LBoard_score");
		// Odd rounds show as roll 1 and even rounds as roll 2.
		if(RC%2==0)
		{
			RC =2;
		}
		else
		{
			RC =1;
		}
		RoundCount.text = " ROUND :   " +RC;
		FrameCount.text =" FRAME :   " +FC;
		PlayerScore.text =" SCORE :   "  +PS;
		PlayerTurn.text =" PLAYER  " +  PlayerPrefs.GetString ("PlayerName");
	}
	void playerTwoTurn()
	{
		planeTouch.SetActive(false);
		TapToContinue.SetActive(false);
		RC =PlayerPrefs.GetInt("AIRoundCounter");
		FC =PlayerPrefs.GetInt("AIFrameCounter");
		if(FC > 10)
			FC = 10 ;
		PS = PlayerPrefs.GetInt("AILBoard_score");
		if(RC%2==0)
		{
			RC =2;
		}
		else
		{
			RC =1;
		}
		RoundCount.text = " ROUND :   " +RC;
		FrameCount.text =" FRAME :   " +FC;
		PlayerScore.text =" SCORE :   "  +PS;

		PlayerTurn.text =" PLAYER " +  PlayerPrefs.GetString ("AIPlayerNamess");
		StartCoroutine(AINameSkip());
	}

	/// <summary>
	/// Keeps the AI's banner up for 2.5 seconds, then starts the throw without a tap.
	/// </summary>
	IEnumerator AINameSkip()
	{
		yield return new WaitForSeconds(2.5f);
		MainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
		AIch_manager.GetComponent<AIChallengeManager>().enabled=true;
		TurnMessage.SetActive(false);

	}
}
