/*
 * Shows the offline leaderboard between frames. On each enable it adds a random score to every
 * stored AI total, then ranks six AI players and the player by score, fills the rows and reveals
 * them one by one. Reset must run before SortScores so the new AI scores show. The Next button
 * unlocks after three seconds, and OnNextClick either resumes play or opens the world ranking.
 */
using System.Collections.Generic;
using System.Linq;

using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;



public class LeaderBoard_offline : MonoBehaviour {
 
	public Text[] PlayersName;
	public Text[] PlayersScore;
	public Text[] PlayerRanking;
	public Image [] FlagImage;
	public Sprite []FlagSprite;
	private int  AI_scoring,Round,FrameCount;
	private int curScore1,curScore2,curScore3,curScore4,curScore5,curScore6,curScore7,curScore8,curScore9;
	private int curScore,TotalScored,LB_score;
	private int counter;

	public GameObject[] Pl_List;
	public GameObject GameOver;
	public Button NextButton;  
	public GameObject SoundManager,chManager,MainCam;


	public GameObject pasueButton;
	public GameObject PinFallImage;
	public GameObject WorldRankObject;

	// Use this for initialization
	void Start () {

	}
	void OnEnable(){
		NextButton.interactable = false;
		Round = PlayerPrefs.GetInt ("RoundCounter");
		FrameCount=PlayerPrefs.GetInt ("FrameCounter");


		 //for offline
		Reset ();
   		SortScores ();
		PlayersNameList ();

	    StartCoroutine (WaitFornextBtnActive ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void PlayersNameList(){
		


		// Seven rows, one for each entry built in SortScores. Row i appears after i*0.5 s, so the
		// last row (i=6) shows at 3 s.
		for (int i = 0; i < 7; i++) {


			StartCoroutine(waitforobject(i));

		}
	


	}
	IEnumerator waitforobject(int count){
		yield return new WaitForSeconds (count*0.5f);
		Pl_List [count].SetActive (true);
	}

	/// <summary>
	/// Three seconds matches the last row's reveal delay, so the player cannot leave before the
	/// list is complete.
	/// </summary>
	private IEnumerator WaitFornextBtnActive()
	{
		yield return new WaitForSeconds(3);
		NextButton.interactable = true;
	}
	/// <summary>
	/// Adds this round's roll to each of AIScore1 to AIScore9, though only 1 to 6 are ranked.
	/// Example: a stored 40 plus a roll of 7 becomes 47.
	/// </summary>
	void Reset(){
		SetCurScore();
		//for ai level
		int lvl=PlayerPrefs.GetInt ("AIScore1");
		PlayerPrefs.SetInt ("AIScore1", (lvl +curScore1));
		int lvl2=PlayerPrefs.GetInt ("AIScore2");
		PlayerPrefs.SetInt ("AIScore2", (lvl2 +curScore2));
		int lvl3=PlayerPrefs.GetInt ("AIScore3");
		PlayerPrefs.SetInt ("AIScore3", (lvl3 +curScore3));
		int lvl4=PlayerPrefs.GetInt ("AIScore4");
		PlayerPrefs.SetInt ("AIScore4", (lvl4 +curScore4));
		int lvl5=PlayerPrefs.GetInt ("AIScore5");
		PlayerPrefs.SetInt ("AIScore5", (lvl5 +curScore5));
		int lvl6=PlayerPrefs.GetInt ("AIScore6");
		PlayerPrefs.SetInt ("AIScore6", (lvl6 +curScore6));
		int lvl7=PlayerPrefs.GetInt ("AIScore7");
		PlayerPrefs.SetInt ("AIScore7", (lvl7 +curScore7));
		int lvl8=PlayerPrefs.GetInt ("AIScore8");
		PlayerPrefs.SetInt ("AIScore8", (lvl8 +curScore8));
		int lvl9=PlayerPrefs.GetInt ("AIScore9");
		PlayerPrefs.SetInt ("AIScore9", (lvl9 +curScore9));

	}
	void SortScores(){
		// Keys are "name|flag" strings, so each AI name and the player key must be distinct,
		// because Add throws on a repeated key.
		Dictionary<string, int> dict = new Dictionary<string, int>();
		
		for (int i = 1; i < 7; i++) {
			dict.Add (PlayerPrefs.GetString ("AIName" + (i)), PlayerPrefs.GetInt("AIScore"+ (i))); //Read Values (i'th)
		}


		dict.Add(PlayerPrefs.GetString ("PlayerName")+"|"+PlayerPrefs.GetInt("FLAGCOUNT"),PlayerPrefs.GetInt("LBoard_score")); //Add Players Name and Score to Dictionary
		
		var list=dict.ToList();
		// Sorts in descending order by score; for example 52, 47, 61 become 61, 52, 47.
		list.Sort((firstPair,nextPair)=> 
		          {
			return nextPair.Value.CompareTo(firstPair.Value);
		}
		          );
		var dictionary=list.ToDictionary(keyItem => keyItem.Key,keyItem => keyItem.Value);
		int i2=0;
		foreach (var row in dictionary) {
			
			PlayersScore[i2].text=string.Empty+row.Value;//Sorting Scores
		
			// The text before '|' is the shown name and the text after it is the 1-based flag
			// number, so "3" selects FlagSprite[2]. A key without '|' makes strTest[1] fail.
			string[] strTest = row.Key.Split ('|');
			PlayersName [i2].text = strTest[0];//Sorting Names
			
			PlayerRanking[i2].text=" "+(i2+1); 
		int flag_index=int.Parse(strTest[1]) ;
		
			
			FlagImage[i2].sprite =FlagSprite[flag_index-1] ;
			// Any row whose name equals the stored player name is tinted yellow and given the
			// player's FLAGCOUNT flag. Other rows are set back to white, since the same rows are
			// reused each time.
			if(PlayersName[i2].text ==PlayerPrefs.GetString("PlayerName") ){
				PlayersName[i2].color=Color.yellow;
			PlayersScore[i2].color=Color.yellow;
				PlayerRanking[i2].color=Color.yellow;
				int flagNo=PlayerPrefs.GetInt("FLAGCOUNT");
				
				FlagImage[i2].sprite =FlagSprite[flagNo-1];
			}else {
				PlayersName[i2].color=Color.white;
				PlayersScore[i2].color=Color.white;
				PlayerRanking[i2].color=Color.white;
			
			}
			
			
			
			
			i2++;
			
		}

		
		
	}
	/// <summary>
	/// Sets the flag of row i from the number after '|' in AIName(i+1), for rows 0 to 4 only.
	/// </summary>
	void playersFlag(int i){
		if (i < 5) {

			string AITotalname = PlayerPrefs.GetString ("AIName" + (i + 1));
			string[] strTest = AITotalname.Split ('|');
		

			print ("name" + AITotalname + "valueofi" + i);
			int flag_index = int.Parse (strTest [1]);
			FlagImage [i].sprite = FlagSprite [flag_index - 1];

		}

	}
	void SetCurScore(){
		// frameNo is fixed at 1, so every call takes case 1. Range with ints excludes the upper
		// bound, which gives each AI 4 to 10 points.
		int frameNo = 1;
		switch (frameNo) {
	
		case 1:
			curScore1=UnityEngine.Random.Range(4,11);
			curScore2=UnityEngine.Random.Range(4,11);
			curScore3=UnityEngine.Random.Range(4,11);
			curScore4=UnityEngine.Random.Range(4,11);
			curScore5=UnityEngine.Random.Range(4,11);
			curScore6=UnityEngine.Random.Range(4,11);
			curScore7=UnityEngine.Random.Range(4,11);
			curScore8=UnityEngine.Random.Range(4,11);
			curScore9=UnityEngine.Random.Range(4,11);
			break;
			
			
			
		}
		
		
		
		
		
	}
	public void OnNextClick(){
		SoundManager.GetComponent<SoundManager> ().buttonClick ();

				// Past round 21 the game is over. At round 21 it also ends, unless throw 19 was a
				// strike or throw 20 a spare, since either earns an extra throw.
				if(Round>21){

			this.gameObject.SetActive(false);
			pasueButton.SetActive(false);
			PinFallImage.SetActive(false);
			WorldRankObject.SetActive(true);
			Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
		}else if(Round==21 && (PlayerPrefs.GetInt("StrikeIndication" + (Round - 2)) < 1) && PlayerPrefs.GetInt("SpareIndication" + (Round - 1)) < 1){

			this.gameObject.SetActive(false);
			pasueButton.SetActive(false);
			PinFallImage.SetActive(false);
			WorldRankObject.SetActive(true);
			Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));

		}else{
			// Otherwise play continues: the managers are enabled again and the camera goes back to
			// its lane position.
			this.gameObject.SetActive(false);
			chManager.GetComponent<_GameManager>().enabled=true;
			chManager.GetComponent<GUIManager>().enabled=true;
			
			MainCam.transform.position=new Vector3(-60.76f,0.96f,-6.96f);
		}
		
		// The rows are hidden again so the staggered reveal replays on the next OnEnable.
		for (int i = 0; i < 7; i++) {
			
			
			Pl_List[i].SetActive(false);
		}



		
		
		
	}
	
	/// <summary>
	/// Clears the 21 throw slots and the 10 frame totals, and sets the frame and round counters
	/// back to 1.
	/// </summary>
	void ResetPrefValue()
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
			
			
		}
		
		PlayerPrefs.SetInt("LBoard_score", 0);
		PlayerPrefs.SetInt("FrameCounter", 1);
		PlayerPrefs.SetInt("RoundCounter", 1);
	}
}
