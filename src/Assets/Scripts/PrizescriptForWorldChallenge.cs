/*
 * Shows the world challenge results. It awards 5000 coins when the player is flagged as tournament
 * winner, ranks six AI players and the player by their world scores, and shows the top three
 * names. Scores and names come from PlayerPrefs under "name|flag" keys.
 */
using System.Linq;	using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class PrizescriptForWorldChallenge : MonoBehaviour {

	public Text[] WinnerName;
	public Text CoinsCollection;
	public GameObject CoinColectedAnim;
	int  rewardedCoins;
	public GameObject NoInternetMessage;

	public Button faceBtn;

	public GameObject GameOver, SelfParentObject, LevelUpAnim;
	
	// Use this for initialization
	void Start () {

		int value = PlayerPrefs.GetInt ("IsTournamentWinner");
		rewardedCoins = PlayerPrefs.GetInt("TotalCoinsGet");
		CoinsCollection.text = " " + rewardedCoins;

		// The bonus is added to the stored total and saved back, so the shown total matches the
		// stored one; for example 1200 becomes 6200.
		if (value>0) {
			
			rewardedCoins = PlayerPrefs.GetInt ("TotalCoinsGet")+5000;
			CoinsCollection.text = " " + rewardedCoins;
			PlayerPrefs.SetInt ("TotalCoinsGet", rewardedCoins);
			CoinColectedAnim.SetActive(true);
		}

		
		WorldRankSortScores ();


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void WorldRankSortScores(){
		Dictionary<string, int> dict = new Dictionary<string, int>();
		
		for (int i = 1; i < 7; i++) {
			// Each key must be distinct, since Dictionary.Add throws on a repeated name.
			dict.Add (PlayerPrefs.GetString ("AIName" + (i)), PlayerPrefs.GetInt("AIWorldScored"+ (i))); //Read Values (i'th)
		}

	
	
		dict.Add(PlayerPrefs.GetString ("PlayerName")+"|"+PlayerPrefs.GetInt("FLAGCOUNT"),PlayerPrefs.GetInt("PlayerWorldScored")); //Add Players Name and Score to Dictionary
		
		var list=dict.ToList();
		// Sorts in descending order by score, so the first three rows form the podium.
		list.Sort((firstPair,nextPair)=> 
		          {
			return nextPair.Value.CompareTo(firstPair.Value);
		}
		          );
		var dictionary=list.ToDictionary(keyItem => keyItem.Key,keyItem => keyItem.Value);
		int i2=0;
		foreach (var row in dictionary) {
		
		
			// Only the first three entries are shown; the rest are counted but skipped.
			if(i2<3){
			string[] strTest = row.Key.Split ('|');
			WinnerName [i2].text = strTest[0];//Sorting Names

			}
			i2++;
			
		}
		
		
		
	}
	public void OnNextClick(){
		 Instantiate(LevelUpAnim);

		
		Destroy(SelfParentObject);

	
		
	}
	public void OnFBShare()
	{
		// With no network the share is not tried. Instead, after 0.2 s the button highlight is
		// cleared and a no-internet message is spawned.
		if (Application.internetReachability != NetworkReachability.NotReachable) {

			FacebookManager.GetInstance ().SetLogin();
			
			
		} else {
			StartCoroutine(waitForNoInternet());
			
		}
	}
	IEnumerator waitForNoInternet(){
		yield return new WaitForSeconds(.2f);
		faceBtn.GetComponent<UnityEngine.UI.Image>().material =null;
		
		
		GameObject NOInternet=Instantiate(NoInternetMessage)as GameObject;
	}

	/// <summary>
	/// Clears the throw slots, frame totals, AI scores, names and world scores for indexes 0 to 9.
	/// It then resets the tournament state and sets the player level to 1.
	/// </summary>
	void Reset()
	{
		for (int index = 0; index < 21; index++)
		{
			PlayerPrefs.SetInt("ScoreGetd" + index, 0);
			PlayerPrefs.SetInt("StrikeIndication" + index, 0);
			PlayerPrefs.SetInt("SpareIndication" + index, 0);
		}
		for (int index = 0; index < 10; index++)
		{
			PlayerPrefs.SetInt("TotalScore" + index, 0);
			
			PlayerPrefs.SetInt("TotalSave" + index, 0);
			
			PlayerPrefs.SetInt("AIScore" + index, 0);
			
			PlayerPrefs.SetString("AIName" + index," ");
			PlayerPrefs.SetInt("AIWorldScored" + index, 0);
			
		}
		
		PlayerPrefs.SetInt("LBoard_score", 0);
		PlayerPrefs.SetInt("PinCount", 0);
		PlayerPrefs.SetInt("FrameCounter", 0);
		PlayerPrefs.SetInt("RoundCounter", 0);
		PlayerPrefs.SetInt("PlayerLevel", 1);
		
		PlayerPrefs.SetInt("PlayerWorldScored", 0);
		PlayerPrefs.SetInt("IsWinner",0);
		PlayerPrefs.SetInt("StartTournament",0);
		
	}
}
