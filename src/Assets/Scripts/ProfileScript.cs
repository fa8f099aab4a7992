/*
 * Shows the saved player's profile: name, flag, coins, high score and achievement count from
 * PlayerPrefs, plus a leaderboard rank fetched from a server when online or read from the PLRank
 * cache otherwise. Button handlers play a sound and animation, then wait briefly in a coroutine
 * before swapping this canvas for another prefab or opening the delete warning. Confirming
 * deletion sends a delete request while, half a second later, player prefs are reset and the
 * create-profile prefab is spawned. PlayerPrefs is the state shared between these paths and the
 * rest of the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MiniJSON;

public class ProfileScript : MonoBehaviour 
{
	public GameObject mainmenu;
	public GameObject profile;
	public GameObject createProfile;
	public GameObject warning;
	public GameObject backBtn;
	public GameObject  leaderboard;

	private GameObject maimenupref;
	private GameObject createPref;
	private int backcheck = 0;

	public Text PlayerName;
	public Text Rank;
	public Text CoinsCount;
	public Text HighScore;
	public Text achievementCount;
	public Image FlagImage;
	public Sprite[] FlagSprite;
	public Image[] img;
	public Material BtnHigh;
	public GameObject achievement;
	/// <summary>
	/// Counts the 21 achievements with a positive saved value; it is recomputed in OnEnable, and
	/// Update only scans achievements when it is above zero.
	/// </summary>
	private int totalAchi = 0;
	public GameObject deleteBtn;
	public GameObject yesBtn;
	public GameObject noBtn;
	public GameObject achBtn;
	public GameObject leadBtn;
	public GameObject faceBtn;
	public GameObject NoInternetMewssage;
	public string Name = string.Empty;
	public string Caption = string.Empty;
	public string Description = string.Empty;

	private string deleteScoreURL = "http://leaderboard.example/leaderboard/bowling3d/deleteplayer.php?";
	private string positionURL = "http://leaderboard.example/leaderboard/bowling3d/my_rank.php?";

	// Use this for initialization
	void OnEnable () 
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(playerData());
		}
		else 
		{
			// Offline, the last cached rank is shown; GetInt returns 0 if no rank was ever saved.
			Rank.text = " "+PlayerPrefs.GetInt("PLRank");
		}

		CoinsCount.text = string.Empty+PlayerPrefs.GetInt("TotalCoinsGet");
		int High = PlayerPrefs.GetInt("highscore"); 
		// highscore1 keeps the best score seen. For example, highscore 120 and highscore1 90 shows
		// 120 and stores 120, so the shown score never drops.
		if(High >= PlayerPrefs.GetInt("highscore1"))
		{
			HighScore.text = string.Empty+High;
			PlayerPrefs.SetInt("highscore1",High);
		}
		else 
			HighScore.text = string.Empty+PlayerPrefs.GetInt("highscore1");
		
		totalAchi = 0;
		// Keys Achievement1 through Achievement21; the loop stops before 22.
		for(int i = 1; i < 22; i++)
		{

			if(PlayerPrefs.GetInt("Achievement"+i) > 0)
			{
				totalAchi++;
			}
		}
		achievementCount.text = totalAchi+" / 21";


	}
	IEnumerator playerData()
	{

		string userID = PlayerPrefs.GetString("ID") ;

		// The ID is escaped so that characters such as spaces or & don't break the query string.
		string post_url = positionURL + "uid=" + WWW.EscapeURL(userID) ;
		
		// Post the URL to the site and create a download object to get the result.
		float elapsedTime = 0.0f;
		WWW www = new WWW(post_url);
		// Polls once per frame and gives up after about 10 seconds of summed frame time; a
		// timed-out request leaves isDone false, so the result is skipped and the shown rank
		// stays.
		while(!www.isDone)
		{
			elapsedTime += Time.deltaTime;
			
			if(elapsedTime >= 10.0f)
			{
				//We have failed to connect to the server
				break;
			}
			yield return null;
		}
		if(www.isDone)
		{
			if(string.IsNullOrEmpty(www.error))
			{
				
				string response = www.text;
				// Expects a JSON object whose "scores" list holds entries with a "rank"; each
				// entry overwrites the rank, so the last one wins, and int.Parse throws if the
				// rank isn't integer text.
				IDictionary search = (IDictionary)Json.Deserialize(response);
				IList leaderBoard = (IList)search["scores"];
				foreach(IDictionary user in leaderBoard)
				{
					string prank = string.Format("{0}", user["rank"]);
					int erank = int.Parse(prank);
					Rank.text = " "+erank;
					Caption = "My Rank is "+ Rank.text +", Is there anyone to beat it?";
					PlayerPrefs.SetInt("PLRank",erank);
				}
			}
			
		}
		
	}
	void Start () 
	{
		PlayerName.text = PlayerPrefs.GetString("PlayerName");

		int count = PlayerPrefs.GetInt("FLAGCOUNT");
		// FLAGCOUNT holds the 1-based flag index saved by FlagScale, and subtracting one gives the
		// sprite slot, so the key must be at least 1 before this runs.
		FlagImage.sprite= FlagSprite[count-1];
		PlayerPrefs.SetInt("move",1);
		// Rank.text may still be the offline value here; playerData rewrites Caption once a rank
		// arrives.
		Caption = "My Rank is "+ Rank.text +", Is there anyone to beat it?";
		Description = "Enjoy fun, free games! Challenge yourself or share with friends. Fun and easy-to-use game.";
		Name = "BOWLING 3D";

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(totalAchi > 0)
		{
			// Each frame, replays the achievement button animation while any earned achievement
			// (value above 0) still has its Col_Coin flag below 1.
			for(int i = 1; i < 22; i++)
			{
				int get = PlayerPrefs.GetInt("Achievement"+i);
				int count = PlayerPrefs.GetInt("Col_Coin"+i);
				if(get > 0 && count < 1)
				{
					img[0].animation.Play("AchivemnetBtnLip");
				}
			}
		}
	}
	public void backClick ()
	{

		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		backBtn.animation.Play("BackbtnAnim");
		// The img array must hold at least five entries for this highlight.
		img[4].material=BtnHigh;
		StartCoroutine ( waitBack () );

	}
	public void delete ()
	{
		
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		deleteBtn.animation.Play("btnClikAnim");
		deleteBtn.GetComponent<Image>().material=BtnHigh;
		StartCoroutine( waitdelete() );
	}
	IEnumerator waitdelete ()
	{
		
		// The 0.2 second wait lets the click animation show before the button's material and scale
		// are reset and the warning replaces the profile.
		yield return new WaitForSeconds ( 0.2f );
		deleteBtn.GetComponent<Image>().material=null;
		deleteBtn.GetComponent<RectTransform>().localScale = Vector3.one;
		profile.SetActive(false);
		warning.SetActive(true);
	}
	public void yesClick()
	{
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().SlidingSound();
		yesBtn.animation.Play("btnClikAnim");
		// Both coroutines run side by side, so the local reset at 0.5 seconds happens whether or
		// not the server request has finished.
		StartCoroutine( DeleteScore() );
		StartCoroutine( WaitForYes() );
		
	}
	IEnumerator DeleteScore()
	{

		yield return new WaitForSeconds ( 0.1f );
		string userID = PlayerPrefs.GetString("ID") ;
		
		string post_url = deleteScoreURL + "uid=" + WWW.EscapeURL(userID);
		
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW(post_url);
		yield return hs_post; // Wait until the download is done


		// On a network error the profile ID is saved under PD_NotInConection and IsDeleted is set
		// to 1; on success IsDeleted is set to 0.
		if (hs_post.error != null) 
		{
			string profileID = PlayerPrefs.GetString("ID");
			PlayerPrefs.SetString("PD_NotInConection",profileID);
		
			PlayerPrefs.SetInt("IsDeleted",1); 

		}
		else
		{
			

			PlayerPrefs.SetInt("IsDeleted",0); 

		}
		
	}
	public void noClick()
	{
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		noBtn.animation.Play("btnClikAnim");
		StartCoroutine( waitno() );
	}
	IEnumerator waitno ()
	{
		
		yield return new WaitForSeconds ( 0.5f );
		warning.SetActive(false);
		profile.SetActive(true);
	}
	IEnumerator WaitForYes ()
	{
		yield return new WaitForSeconds ( 0.5f );
		warning.SetActive(false);
		// Instantiate appends "(Clone)" to instance names, so this finds the spawned profile
		// canvas by that name.
		Destroy(GameObject.Find("profileCanvas(Clone)"));
		PlayerPrefs.SetInt("isFirstEnter",0);
		PlayerPrefs.SetInt("CurrentCountry",0);
		PlayerPrefs.SetInt("SCORE",0);
		PlayerPrefs.SetInt("firstProfileset",0);		
		PlayerPrefs.SetInt("Registered",0);
		createPref = Instantiate (createProfile) as GameObject;
		PlayerPrefs.SetInt("back",1);
		PlayerPrefs.SetInt("move",0);
		PlayerPrefs.SetInt("coins",0);
		CoinsCount.text = "0";
		HighScore.text = string.Empty+0;	
		NewPlayerValues();
	
	}
	// A new player's starting values, marked with isfirsttime
	public static void NewPlayerValues()
	{
		PlayerPrefs.SetInt ( "BonusReceived" , 0 );				
		PlayerPrefs.SetInt ( "isfirsttime", 1 );				
		// 24*60*60 = 86400 seconds, one day; sysString stores the current time as
		// DateTime.ToBinary text, which DateTime.FromBinary can restore.
		PlayerPrefs.SetInt ( "time" , 24*60*60 );				
		PlayerPrefs.SetInt ( "daysss" , 1 );				
		PlayerPrefs.SetString ( "sysString" , System.DateTime.Now.ToBinary ().ToString () );				
		PlayerPrefs.SetInt ( "TotalCoinsGet" , 500 );	
		PlayerPrefs.SetInt("highscore",0);
		PlayerPrefs.SetInt("highscore1",0);
		
		// Clears the same 21 achievement keys counted in OnEnable, along with their coin-collected
		// flags.
		for(int i = 1; i < 22; i++)
		{
			PlayerPrefs.SetInt("Achievement"+i,0);
			PlayerPrefs.SetInt("Col_Coin"+i,0);
		}
		for(int j = 0; j < 10; j++)
		{
			PlayerPrefs.SetInt("AIWorldScored"+j,0);
		}
		
		PlayerPrefs.SetInt("UnlockRoom",1);
		PlayerPrefs.SetInt("UnlockPin",1);
		PlayerPrefs.SetInt("UnlockBall",1);
		PlayerPrefs.SetInt("UnlockTrail",1);
		PlayerPrefs.SetInt("UnlockPower",1);
		PlayerPrefs.SetInt("TotalSpares",0);	
		PlayerPrefs.SetInt("TotalStrikes",0);	
		PlayerPrefs.SetInt("PlayerLevel",1);	
		PlayerPrefs.SetInt("CurrentTourney", 0);
		PlayerPrefs.SetInt("levelcount",1);
		PlayerPrefs.SetInt("targetcount",10);
		// Per-item keys are numbered 1 through 7.
		for(int i = 1; i < 8; i++)
		{
			PlayerPrefs.SetInt("UsedBall"+i,0);
			PlayerPrefs.SetInt("click"+i+"Coin",0);
			PlayerPrefs.SetInt("click"+i+"Room",0);
			PlayerPrefs.SetInt("click"+i+"Pin",0);
			PlayerPrefs.SetInt("click"+i+"Ball",0);
			PlayerPrefs.SetInt("click"+i+"Trail",0);
			PlayerPrefs.SetInt("click"+i+"Power",0);
			PlayerPrefs.SetInt("TurkeyRoom"+i,0);
			PlayerPrefs.SetInt("ClickCountBall"+i,0);
			PlayerPrefs.SetInt("ClickCountPin"+i,0);
		}
		PlayerPrefs.SetInt("AIPurchesd",0);
		PlayerPrefs.SetInt("WChallengePurchesd",0);
		PlayerPrefs.SetInt("TurkeyCount",0);
		PlayerPrefs.SetInt("BonusWeek",0);
		PlayerPrefs.SetInt("UnlockTrail",1);
		PlayerPrefs.SetInt("PlayerWorldScored",0);
		PlayerPrefs.SetInt("LastTarget",0);
		PlayerPrefs.SetInt("IsTournamentWinner",0);
		PlayerPrefs.SetInt("StartTournament",0);
	}
	public void achivClick()
	{
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		achBtn.animation.Play("btnClikAnim");
		achBtn.GetComponent<Image>().material=BtnHigh;
		
		StartCoroutine( waitachiv() );
	}
	public void LeaderBoardClick()
	{
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		leadBtn.animation.Play("btnClikAnim");
		leadBtn.GetComponent<Image>().material=BtnHigh;
		
		StartCoroutine( waitLeaderboard() );
	}
	IEnumerator waitLeaderboard()
	{
		yield return new WaitForSeconds(0.2f);
		leadBtn.GetComponent<Image>().material=null;
		
		// The new screen is created first, and the zero wait defers to a later frame before
		// "ingameRoom" and this canvas are destroyed.
		GameObject leaderboardpref = Instantiate (leaderboard) as GameObject;
		yield return new WaitForSeconds(0);
		Destroy(GameObject.Find("ingameRoom"));
		Destroy(gameObject);
	}
	IEnumerator waitachiv()
	{
		yield return new WaitForSeconds(0.2f);
		achBtn.GetComponent<Image>().material=null;
		
		GameObject achievementpref = Instantiate (achievement) as GameObject;
		yield return new WaitForSeconds(0);
		Destroy(GameObject.Find("ingameRoom"));
		Destroy(gameObject);
	}
	public void FaceBookClick()
	{
		GameObject.Find ( "SoundManager" ).GetComponent<SoundManager> ().buttonClick();
		faceBtn.animation.Play("btnClikAnim");
		faceBtn.GetComponent<Image>().material=BtnHigh;
		// Facebook login is started only when the network is reachable; otherwise, after the same
		// 0.2 second delay, a no-internet message prefab is spawned.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine( waitfacebook() );
		}
		else 
		{
			StartCoroutine(waitForNoInternet());
		}

	}
	IEnumerator waitForNoInternet()
	{
		yield return new WaitForSeconds(0.2f);
		faceBtn.GetComponent<Image>().material=null;
		GameObject NOInternet = Instantiate(NoInternetMewssage)as GameObject;
	}
	IEnumerator waitfacebook()
	{
		yield return new WaitForSeconds(0.2f);
		faceBtn.GetComponent<Image>().material=null;
		
		FacebookManager.GetInstance().SetLogin();
	}
	IEnumerator waitBack ()
	{
	
		// The 0.3 second wait lets BackbtnAnim play before the main menu instance replaces this
		// canvas.
		yield return new WaitForSeconds (0.3f);
		maimenupref = Instantiate (mainmenu) as GameObject;
		Destroy(gameObject);
	}
}
