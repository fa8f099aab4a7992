using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Picks a random AI opponent, shows its name, flag and skill, and stores them in PlayerPrefs for
/// the match scene.
/// </summary>
public class AISearching : MonoBehaviour {
	public GameObject challengemode;       //back btn prefab
	public GameObject backBtn;           //back btn
	public Material btnHighLt;             //btn material for high light offer
	
	private GameObject challengepref ;   
	
	public Image   backImg, SearchAgainImg ,StartBowlingImg;        

	public Text PlayerName;  		//player name	
	public Image FlagImage;  			//player flag image
	public Sprite[] FlagSprite;			//player flags sprite

	public GameObject Searching ;			//objects





	public GameObject AIPlayerName ,AIPlayerFlag;			//AI player name


	public Button Searchbtn ,StartBowlingbtn;				//buttons

	public GameObject TurnMessage;			//frist or second turn

	bool search;

	/// <summary>
	/// search AI panel objets
	/// </summary>
	public GameObject SearchingAIPanel;
	public Text AIPlayerNames;
	public Image AIPlayerFlags;
	private int index;
	public Text SkillsText;
	public GameObject AlertMessage , Loading;
	public GameObject SelfObject;				//ref of this object in order to destroy the self object


	public Text CoinsText;						 //coins text						


	private int    aiIndex , count , skillindex;
	//	AI sprite holder in games
	public Sprite[] ImageeSprite;
	/// <summary>
	/// Each entry is "name |flag": Split('|') must give exactly two parts, and the number is a
	/// 1-based flag index that must lie within FlagSprite. int.Parse accepts the stray spaces
	/// around the number.
	/// </summary>
	string[] aiPlayers = {"Alden K |49" , "Ming T |12" , "Oscar P Jr |9" , "N Harlow |14" , "Greta V |14" , "Ned Marlo |46" , "Pavel D |41" , "Toby L |21" ,
	"Rinaldi F |1" , "Hugo N |11" , "Kip Ardo |50" , "Lou M |36" , "Tariq H |27" , "Ines Q |43" , "Rex T |10" , "K Ozdil |48" , "Henrik V |44" , "N Stavros |19" ,
	"F Whitcombe |13" ,"R Tanabe |28" , "P Orloff |18" , "Quinn D |49" , "Rudy G |49" , "Wibowo E |24" ,"V Kessler |25" , "Cole Barton |49" ,
	"S Veldhuis |5" , "N Foster |42" ,"Marco Delvin |39" ,"Enzo Carvi |22" ,"Luke H |6" , "P Moretti |22" ,"S Kilroy |25" , "Abe N |9" , "Felix Ashdown |14" , "Nora Pell |17 ",
	"G Hollis |42" , "Ivan M |46" , "O Lindqvist |34" , "Stefan de Wit |35" ,"Ravi Menon |26" ,"Aku Hiltunen |16"
	};


	/// <summary>
	/// This also runs whenever the panel is re-enabled, and waitSearchAgain calls it directly. Each
	/// call refreshes the coin text and starts a new search.
	/// </summary>
	void OnEnable(){
		CoinsText.text = " " + PlayerPrefs.GetInt("TotalCoinsGet");
		StartCoroutine(SearchingAI());
	}
	// Use this for initialization
	void Start () {
		PlayerName.text = PlayerPrefs.GetString("PlayerName");

		int flagIndex = PlayerPrefs.GetInt("FLAGCOUNT");
		// FLAGCOUNT is stored 1-based (FlagScale index 1..50), so it must be at least 1 here.
		FlagImage.sprite = FlagSprite [flagIndex - 1];

	}
	
	// Update is called once per frame
	void Update () {
	}

	#region Back & New Challenge btn Events
	public void backClick()		//back btn click event , removing off game menu and adding challenge mode panel 
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		backBtn.animation.Play("BackbtnAnim");
		backImg.material = btnHighLt;
		StartCoroutine(waitBack());
	}

	IEnumerator waitBack()
	{
		// The 0.3 s delay lets the back button animation play before this panel is replaced and
		// destroyed.
		yield return new WaitForSeconds(0.3f);
		challengepref = Instantiate(challengemode) as GameObject;
		Destroy(SelfObject);
	}
	#endregion



	//AI searching panel
	IEnumerator SearchingAI()
	{
		yield return new WaitForSeconds(2f);
		Searching.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		AIPlayerName.SetActive(true);
		
		// The integer Random.Range excludes its upper bound, so every entry can be chosen.
		aiIndex = Random.Range(0, aiPlayers.Length);
		string[] fullName =  aiPlayers[aiIndex].Split('|');
		AIPlayerNames.text = string.Empty + fullName[0];
		PlayerPrefs.SetString("AIPlayerNamess", fullName[0]);

		int AIFLAG = int.Parse(fullName[1]);
		// AIFLAGCOUNT is stored 0-based, unlike FLAGCOUNT, which is 1-based.
		PlayerPrefs.SetInt("AIFLAGCOUNT", AIFLAG - 1);             
		AIPlayerFlags.sprite = FlagSprite[AIFLAG - 1];
		
		AIPlayerFlag.SetActive(true);
		// count rises once per search. Every sixth search (6, 12, ...) draws a weak skill of
		// 20..44; the others draw 50..94, because the upper bound is exclusive.
		count ++;
		if (count%6 == 0) {   
				skillindex =   Random.Range(20,45);     
		   }
		   else
		   {
				skillindex =   Random.Range(50,95);     
		   }
		SkillsText.enabled = true;
			SkillsText.text = " SKILL : " + skillindex + " %";
			PlayerPrefs.SetInt("AISkilValue", skillindex);
			yield return new WaitForSeconds(0.1f);
		
		// Both buttons become usable only after the result is shown, so a new search cannot start
		// while one is running.
		Searchbtn.interactable = true;
		StartBowlingbtn.interactable = true;


	}
	
	//search again
	public void SearchAgainClick()
	{
		int coins = PlayerPrefs.GetInt("TotalCoinsGet");
		// Searching again costs 50 coins. With fewer coins only the alert is shown and nothing is
		// taken.
		if(coins >= 50)
		{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		SkillsText.enabled = false;
		Searchbtn.animation.Play("btnClikAnim");
		SearchAgainImg.material = btnHighLt;
		Searchbtn.interactable = false;

		StartCoroutine(waitSearchAgain());
		// Coins are taken at once, before the delayed search starts.
		PlayerPrefs.SetInt("TotalCoinsGet", coins - 50);
		CoinsText.text = " " + PlayerPrefs.GetInt("TotalCoinsGet");
		}else
		{
			AlertMessage.SetActive(true);
		}
	}
	//ok clicked
	public void OnOKClick()
	{
		AlertMessage.SetActive(false);
	}

	IEnumerator waitSearchAgain()
	{
		yield return new WaitForSeconds(0.3f);
		Searchbtn.interactable = false;
		StartBowlingbtn.interactable = false;
		AIPlayerName.SetActive(false);
		AIPlayerFlag.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		Searching.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		SearchAgainImg.material = null;
		OnEnable();
	}

		//start bowling
	public void StartBowlingClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		StartBowlingbtn.animation.Play("btnClikAnim");
		StartBowlingImg.material = btnHighLt;
		StartCoroutine(waitStartBowling());
	}
	
	IEnumerator waitStartBowling()
	{
		yield return new WaitForSeconds(0.3f);
		Loading.SetActive(true);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("AIChallengeMode");
		ResetPrefValue();
	}

	void AiPlayersFlags()
	{
		int AIFLAG = Random.Range(0, ImageeSprite.Length);
		AIPlayerFlags.sprite = ImageeSprite[AIFLAG];
		PlayerPrefs.SetInt("AIFLAGCOUNT"  , AIFLAG);             
	}

	/// <summary>
	/// Clears the per-ball slots (0..20) and per-frame totals (0..9) for both player and AI before
	/// the match starts.
	/// </summary>
	void ResetPrefValue()
	{
		for(int i=0 ;i<21; i++)
		{
			PlayerPrefs.SetInt("ScoreGetd" + i , 0 );
			PlayerPrefs.SetInt("StrikeIndication" + i , 0 );
			PlayerPrefs.SetInt("SpareIndication" + i , 0 );

			PlayerPrefs.SetInt("AIScoreGetd" + i , 0 );
			PlayerPrefs.SetInt("AIStrikeIndication" + i , 0 );
			PlayerPrefs.SetInt("AISpareIndication" + i , 0 );

		}

		for(int i=0 ;i<10; i++)
		{
			PlayerPrefs.SetInt("TotalScore" + i, 0);
			PlayerPrefs.SetInt("TotalSave" + i, 0);

			PlayerPrefs.SetInt("AITotalScore" + i, 0);
			PlayerPrefs.SetInt("AITotalSave" + i, 0);


		}

		PlayerPrefs.SetInt("AILBoard_score", 0);
		PlayerPrefs.SetInt("LBoard_score", 0);


		PlayerPrefs.SetInt("PinCount", 0);
		
		PlayerPrefs.SetInt("RoundCounter", 0);
	

	}
}
