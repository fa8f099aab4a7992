/*
 * Shows the world ranking after a tournament. On enable it adds the latest AI and player scores to
 * their stored world totals, sends the player's total to a leaderboard server and sorts all seven
 * entries by score into the rank rows. It then reveals the rows half a second apart and enables
 * Next after 3 s. Next raises "PlayerLevel" when the player won.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class WorldRankOfPlayer : MonoBehaviour {
	public Text[] PlayersName;
	public Text[] PlayersScore;
	public Text[] PlayerRanking;
	public Sprite[] FlagSprite;
	public Image[] FlagImage;
	public GameObject GameOver;
	public GameObject CongratulationsObject;
	public GameObject TournamentOverObj;
	public GameObject[] Pl_List;
	public Button NextButton;
	private	bool Iscongrats;
	static string updateScoreURL = "http://leaderboard.example/leaderboard/bowling3d/scoreupdate.php?";

	void Start () {
	
	}

	/// <summary>
	/// Totals must be updated before the sort reads them. Each enable adds the stored scores again.
	/// </summary>
	void OnEnable () {
				AIgetTotalScored ();

				WorldRankSortScores ();
					
				PlayersNameList ();

		StartCoroutine (WaitFornextBtnActive ());
	}

	void Update () {
	}
	
	void PlayersNameList () {
				for (int i=0; i<7; i++) {
						StartCoroutine (waitforobject (i));
				}
		}

	/// <summary>
	/// Row n appears at n × 0.5 s, so row 6 shows at 3 s, along with Next.
	/// </summary>
	IEnumerator waitforobject (int count) {
						yield return new WaitForSeconds (count * 0.5f);
						Pl_List [count].SetActive(true);
				}

	IEnumerator WaitFornextBtnActive () {
		yield return new WaitForSeconds (3f);
				NextButton.interactable = true;
	}

	 /// <summary>
	 /// Adds "AIScore{i}" into "AIWorldScored{i}" for AIs 1–6, e.g. 150 + 300 = 450, and
	 /// "LBoard_score" into "PlayerWorldScored".
	 /// </summary>
	 void AIgetTotalScored () {
		for(int i=1;i<7;i++) {
				int TScore=PlayerPrefs.GetInt("AIScore"+i);
				int TPscore=PlayerPrefs.GetInt("AIWorldScored"+i);
				PlayerPrefs.SetInt ("AIWorldScored"+i,TScore+TPscore);
			  }
		int Lb_score=PlayerPrefs.GetInt ("LBoard_score");
		int TotalScore=PlayerPrefs.GetInt("PlayerWorldScored");
		PlayerPrefs.SetInt ("PlayerWorldScored", Lb_score + TotalScore);

				StartCoroutine (updateScore ());
	}

	/// <summary>
	/// Sends the player total and the escaped "ID" as GET query parameters. The reply is awaited,
	/// but nothing local depends on it.
	/// </summary>
	public static IEnumerator updateScore ()
	{
		int score = PlayerPrefs.GetInt ("PlayerWorldScored");
		string userID = PlayerPrefs.GetString ("ID");
		PlayerPrefs.SetInt ("SCORE", score);
		string post_url = updateScoreURL + "uid=" + WWW.EscapeURL (userID) + "&uscore=" + PlayerPrefs.GetInt ("SCORE");
				
				//post the URL to the site and create a download object to get the result
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		if (hs_post.error != null) {

		}
	}			 			
					 		
/// <summary>
/// Keys are the AI names and the player's "name|flag" string. They must all differ, because
/// Dictionary.Add throws on a repeat.
/// </summary>
void WorldRankSortScores () {
			
					Dictionary<string ,int> NameWiseScore=new Dictionary<string,int> ();
					for (int i=1; i<7; i++) {
		
							NameWiseScore.Add (PlayerPrefs.GetString ("AIName" + i), PlayerPrefs.GetInt ("AIWorldScored" + i));
						}

					NameWiseScore.Add (PlayerPrefs.GetString ("PlayerName")+"|"+PlayerPrefs.GetInt ("FLAGCOUNT"), PlayerPrefs.GetInt ("PlayerWorldScored"));
					// Player nme added as key and WorldScored as value in Disctionary...
					List<KeyValuePair<string,int>> uiSortedData = NameWiseScore.ToList ();
					// The comparer takes its arguments reversed, so higher scores come first, e.g.
					// 450 before 300.
					uiSortedData.Sort (delegate (KeyValuePair<string,int>	nextValue,
					                             KeyValuePair<string,int>	firstValue) {	 
										return firstValue.Value.CompareTo(nextValue.Value);
							});

					Dictionary<string,int> uiSortedData1 = uiSortedData.ToDictionary (keyItem => keyItem.Key, keyItem => keyItem.Value); // Converting List to Dictionary.....(1)
	
					int count = 0;
					foreach (KeyValuePair<string,int > val in uiSortedData1) {
		
							PlayersScore [count].text = "" + val.Value;

							string[] wordArray = val.Key.Split ('|');		// Splitting Name and flag value.....(2)
							PlayersName [count].text = wordArray [0];
							PlayerRanking [count].text = " " + (count + 1);
							int r = int.Parse (wordArray [1]);
							FlagImage [count].sprite = FlagSprite [r - 1];
							// A player name in the top three rows marks a win for
							// OnClickNextButton and sets "IsWinner".
							if (count < 3) {
					if (PlayersName [count].text == PlayerPrefs.GetString ("PlayerName")) {
										Iscongrats = true;
										PlayerPrefs.SetInt ("IsWinner", 1);
									}		
								} 
							// Rows are reused, so colours are set on every pass.
							if (PlayersName [count].text == PlayerPrefs.GetString ("PlayerName")) {
									PlayersName [count].color=Color.yellow;
									PlayersScore [count].color=Color.yellow;
									PlayerRanking [count].color=Color.yellow;
									int flagcount = PlayerPrefs.GetInt ("FLAGCOUNT");
									FlagImage [count].sprite = FlagSprite [flagcount - 1];
							} else {
									PlayersName [count].color=Color.white;
									PlayersScore [count].color=Color.white;
									PlayerRanking [count].color=Color.white;
				}
									count++;
		}
	}
	/// <summary>
	/// Above level 7 the win flag is recomputed from this ranking, and below that a stored
	/// "IsTournamentWinner" is used. Either that flag or a top-three finish adds one level, e.g. 8
	/// to 9.
	/// </summary>
	public void OnClickNextButton () {
		if (PlayerPrefs.GetInt ("PlayerLevel") > 7) {
						if (Iscongrats) {
								PlayerPrefs.SetInt ("IsTournamentWinner", 1);
						} else {
								PlayerPrefs.SetInt ("IsTournamentWinner", 0);
						}
				}
		int val = PlayerPrefs.GetInt ("IsTournamentWinner");
			
		if (val > 0) {
						int PlayerLevel = PlayerPrefs.GetInt ("PlayerLevel");
						PlayerLevel++;
						PlayerPrefs.SetInt ("PlayerLevel", PlayerLevel);
				} else if (Iscongrats) {
						int PlayerLevel = PlayerPrefs.GetInt ("PlayerLevel");
						PlayerLevel++;
						PlayerPrefs.SetInt ("PlayerLevel", PlayerLevel);
				}

				Instantiate (CongratulationsObject);
				gameObject.SetActive (false);
		}
}
