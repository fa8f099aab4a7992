/*
 * Shows the end-of-match results and handles the buttons that follow. On enable it reads the final
 * score, counts strikes and computes coins from PlayerPrefs. In the GamePlay scene it then records
 * wins, unlocks and achievements, or shows the loss text. Next, Quit and Restart each play a click
 * animation, wait 0.2 s in a coroutine, then clear the per-match keys through ResetPrefValue
 * before moving on; Quit after finishing the last city also resets tournament progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Game_Over : MonoBehaviour {
	
	
	
	
	public Text Score;
	public Text Strike;
	public Text Coin;
	/// <summary>
	/// Coins earned per point and per strike.
	/// </summary>
	private int FixedValue=5 ;
	private int TotalScore;
	private int TotalStrike;
	private int Coins;
	private int frameCount;

	int highscore;
	int playerScore;
	int beatenAI=0;

	public Text YouWinText;
	
	public Material BtnHigh;

	public Text achievementText;

	public Text ResultTitle;
	

	public GameObject[] Ads;

	public GameObject SoundManager;
	
	public GameObject restartBtn;

	public GameObject quitbtn;

	public GameObject NextButton;

	public GameObject CoinsParticale;

	public GameObject CitySelectionScreen;

	public GameObject GameOverFinalQuit;
	public GameObject GameOverQuit;

	/// <summary>
	/// Set when the player wins at PlayerLevel 9 or higher; lets Quit reset the tournament.
	/// </summary>
	private bool IsFinishGame;

	// Use this for initialization
	void Start () {

		// Coin particles appear one second after start, except in Practice.
		if(Application.loadedLevelName!="Practice")
			StartCoroutine(WaitForCoinAnimation());
		
	}

	IEnumerator WaitForCoinAnimation()
	{
		yield return new WaitForSeconds(1f);
		CoinsParticale.SetActive(true);
	}
	
	void OnEnable()
	{
		if (Application.loadedLevelName == "Practice") {
			
			ResultTitle.text = "You are ready for the challenge mode now. All the Best.";


						} 

		// Totals are computed in every scene; only GamePlay also evaluates the win.
		playerResultValue ();
		if(Application.loadedLevelName=="GamePlay")
		{
			int Winner=PlayerPrefs.GetInt("IsWinner");
			int TourneyWINNER=PlayerPrefs.GetInt("IsTournamentWinner");

			playerScore=PlayerPrefs.GetInt("LBoard_score");
			
			
			// A match win or a tournament win both count, and the current city is marked as won at
			// least once.
			if(TourneyWINNER>0 || Winner>0)
			{
				YouWinText.text="YOU WON  ";
				NextButton.SetActive(true);
				restartBtn.SetActive(false);
				int currentLevel=PlayerPrefs.GetInt("CurrentTourney");
				PlayerPrefs.SetInt("PlayerLevelWin"+currentLevel,1); //unlock when a user won atleast once in the level

				

				if(PlayerPrefs.GetInt("PlayerLevel")<9)		//if the player has not finished the game set the next text 
				{

					ResultTitle.text="Congratulations! New city is now unlocked ";
				}
				else if(PlayerPrefs.GetInt("PlayerLevel")>=9)
				{

					GameOverFinalQuit.SetActive(true);
					NextButton.SetActive(false);
					restartBtn.SetActive(false);
					GameOverQuit.SetActive(false);
					ResultTitle.text="congratulations! You have unlocked all citys ";
					IsFinishGame=true;
				}

				int cityCounter=PlayerPrefs.GetInt("CurrentTourney");
				// World Traveller is granted once, when the current city index is above 7 and
				// PlayerLevel is not ahead of it.
				if(PlayerPrefs.GetInt("PlayerLevel") <= cityCounter && PlayerPrefs.GetInt("Achievement12") < 1 && cityCounter > 7){
					DisplayAchievement(12);
					achievementText.text = "World Traveller";
				}
				
				// TotalWins only counts while King of Pins is unearned; it is granted on the 50th
				// counted win (49 + 1 > 49).
				if(PlayerPrefs.GetInt("Achievement11") < 1)
				{
					int totalWins=PlayerPrefs.GetInt("TotalWins") +1;
					PlayerPrefs.SetInt("TotalWins",totalWins);
					if(totalWins > 49)
					{
						DisplayAchievement(11);
						achievementText.text = "King of Pins";
					}
				}
				
			}
			else
			{
				YouWinText.text="YOU LOST ";
				ResultTitle.text="Congratulations! You have completed this match. ";
				NextButton.SetActive(false);
				restartBtn.SetActive(true);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Marks the achievement key as earned and shows the popup that holds achievementText.
	/// </summary>
	void DisplayAchievement(int index)
	{
		PlayerPrefs.SetInt("Achievement"+index,1);
		achievementText.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Strikes come from StrikeIndication1 to StrikeIndication20. Example: score 150 with 4 strikes
	/// gives 150*5 + 4*5 = 770 coins, added to TotalCoinsGet only in GamePlay.
	/// </summary>
	void playerResultValue()
	{
			frameCount = PlayerPrefs.GetInt("FrameCounter");
					TotalScore = PlayerPrefs.GetInt ("TotalSave" + 10);
					Coins = PlayerPrefs.GetInt ("TotalCoinsGet");
					for (int i = 1; i < 21; i++) {
							if (PlayerPrefs.GetInt ("StrikeIndication" + i) > 0) {
									TotalStrike++;
							}
					}



		int coinsValue=(TotalScore*FixedValue) + (TotalStrike*FixedValue);
		
		if(Application.loadedLevelName=="GamePlay")
		{
		PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet") + coinsValue);
		}
		Score.text=string.Empty +TotalScore;
		
		// The high score is only ever raised, and only by GamePlay matches.
		if(Application.loadedLevelName=="GamePlay" && TotalScore > PlayerPrefs.GetInt("highscore"))
		{
			PlayerPrefs.SetInt("highscore",TotalScore);
		}
		Strike.text=string.Empty +TotalStrike;
		Coin.text=string.Empty +coinsValue;
	}
	
	public void OnClickNextLevel()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();
		PlayerPrefs.SetInt("IsWinner",0);

		NextButton.animation.Play ("btnClikAnim");
		NextButton.GetComponent<Image>().material=BtnHigh;
		StartCoroutine (waitClickNext());
	}

	IEnumerator waitClickNext()
	{
		yield return new WaitForSeconds (0.2f);
		int currentTourney=PlayerPrefs.GetInt("CurrentTourney");
		// PlayerLevel only advances when it is not already past this city, so replaying an earlier
		// city never lowers it.
		if(PlayerPrefs.GetInt("PlayerLevel") <= currentTourney)
			PlayerPrefs.SetInt("PlayerLevel",currentTourney + 1);
		NextButton.GetComponent<Image>().material=null;
		// The results canvas is replaced by the city selection screen before the per-match keys
		// are cleared.
		Destroy(GameObject.Find("GameOverCanvas(Clone)"));
		Instantiate (CitySelectionScreen);
		ResetPrefValue();
	}

	public void OnClickQuit()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();	
		PlayerPrefs.SetInt("IsWinner",0);
		
		quitbtn.animation.Play ("btnClikAnim");
		quitbtn.GetComponent<Image>().material=BtnHigh;
		// Random.Range(0,3) yields 0 to 2, so Ads needs at least three entries; the chosen one
		// receives ShowInter.
		int Ad_RandomNumber=UnityEngine.Random.Range(0,3);
		Ads[Ad_RandomNumber].SendMessage("ShowInter");
		StartCoroutine (waitClickQuit());
	}

	IEnumerator waitClickQuit()
	{
		yield return new WaitForSeconds (0.2f);
		
		quitbtn.GetComponent<Image>().material=null;
		ResetPrefValue();
		// Tournament progress resets only after finishing the last city; IsFinishGame is then
		// cleared before the menu loads.
		if(PlayerPrefs.GetInt("PlayerLevel")>8 && IsFinishGame)
		{
			startTournamentReset();
		}
		IsFinishGame=false;
		Application.LoadLevel ("Menu_Scene");
	}


	public void onClickRestart()
	{
		// GameObject.Find sees only active objects, so deactivating each match ends the loop once
		// no active Achievement remains.
		while(GameObject.Find ("Achievement") != null)
		{
			GameObject.Find ("Achievement").SetActive(false);
		}
		PlayerPrefs.SetInt("IsWinner",0);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonClick ();

		restartBtn.animation.Play ("btnClikAnim");
		restartBtn.GetComponent<Image>().material=BtnHigh;
		Coins = PlayerPrefs.GetInt("TotalCoinsGet");
		// Restarting deducts 100 coins from the stored total.
		PlayerPrefs.SetInt("TotalCoinsGet",Coins-100);
		StartCoroutine (waitClickRestart());
	}
	
	IEnumerator waitClickRestart()
	{
		yield return new WaitForSeconds (0.2f);
		
		restartBtn.GetComponent<Image>().material=null;
		ResetPrefValue();
		Application.LoadLevel (Application.loadedLevel);
	}


	
	/// <summary>
	/// Clears per-match scoring: slots 0–20, frame totals 0–9 and AIScore0–6, and sets FrameCounter
	/// and RoundCounter back to 1.
	/// </summary>
	void ResetPrefValue()
	{
		for(int i=0;i<21;i++)
		{
			PlayerPrefs.SetInt("ScoreGetd"+i,0);
			PlayerPrefs.SetInt("StrikeIndication"+i,0);
			PlayerPrefs.SetInt("SpareIndication"+i,0);
		}
		for(int i=0;i<10;i++)
		{
			PlayerPrefs.SetInt("TotalScore"+i,0);
			PlayerPrefs.SetInt("TotalSave"+i,0);
		}
		PlayerPrefs.SetInt("LBoard_score",0);
		
		PlayerPrefs.SetInt("PinCount",0);
		
		PlayerPrefs.SetInt("FrameCounter",1);

		PlayerPrefs.SetInt("RoundCounter",1);

		for(int i=0;i<7;i++)
		{
			PlayerPrefs.SetInt("AIScore"+i,0);
		}

		
		
	}

	/// <summary>
	/// Returns the tournament to its start: AI name, score and world score slots 0–9, PlayerLevel
	/// 1, and the world score, winner and start flags.
	/// </summary>
	void startTournamentReset()
	{
		for(int i=0;i<10;i++)
		{
			PlayerPrefs.SetInt("AIScore"+i,0);
			PlayerPrefs.SetString("AIName"+i," ");
			PlayerPrefs.SetInt("AIWorldScored"+i,0);
		}
		PlayerPrefs.SetInt("PlayerLevel",1);
		PlayerPrefs.SetInt("PlayerWorldScored",0);
		PlayerPrefs.SetInt("IsWinner",0);	
		PlayerPrefs.SetInt("StartTournament",0);
		
	}
}
