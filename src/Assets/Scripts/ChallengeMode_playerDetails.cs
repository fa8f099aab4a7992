/*
 * Fills the challenge-mode lobby panel. Start reads the coin total, player name and flag from
 * PlayerPrefs, picks or restores one of seven fixed opponent rosters, and shows the city and level
 * for the current tourney. The roster number is kept in PlayerPrefs, so reopening the panel during
 * a tournament shows the same opponents, and each opponent is saved as AIName1 to AIName6 for
 * later reads. Starting a game costs 100 coins: with enough coins the match prefs are reset and
 * the GamePlay scene loads, otherwise a warning appears whose OK button re-enables Start. Back
 * swaps this panel for the world canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChallengeMode_playerDetails : MonoBehaviour 
{
	public Text PlyerName,CityName,LevelNo,Coins;
	public Text[] AIPlayerName;
	public Image[] AIFlagImage;
	public Image PlayerFlagImage;
	public Sprite[] FlagSprite;
	public Image CountryCityImage;
	public Sprite[] CityImageSprite;
	public GameObject ChallengemapObj,selfObject,warningmessge,OKButton;
	public Material ImgColrMat,BtnMat;
	public Image BackButton,StartGameBtn;
	public GameObject LoadingObj,WorldCanvasObj;
	/// <summary>
	/// Roster number from 1 to 7, read back from PlayerPrefs and used only inside
	/// AIPlayersNameAndFlag.
	/// </summary>
	private int RandomIndex;
	
	/// <summary>
	/// Each entry is "name |flag", where flag is a 1-based index into FlagSprite; the six entries
	/// fill AI slots 0 to 5 in order, and the other lists follow the same format.
	/// </summary>
	public readonly string[] AIPlayerNames_List1 = new string[] 
	{
		"Alan Q |49",
		"Bo T |12",
		"Cyril N |9",
		"E Hollis |14",
		"Fay K |14",
		"Gil Marsh |46"
	};
	
	public readonly string[] AIPlayerNames_List2 = new string[] 
	{
		"Ivo P |41",
		"Jory K |21",
		"Lanford E |1",
		"Mick O |11",
		"Nel Oren |50",
		"Oskar V |44"
	};
	
	public readonly string[] AIPlayerNames_List3 = new string[] 
	{
		"Pete L |36",
		"Quentin M |27",
		"Rosa D |43",
		"Stan F |10",
		"U Varga |48",
		"Wiryo T |24"
	};
	
	public readonly string[] AIPlayerNames_List4 = new string[] 
	{
		"H Kostas |19",
		"F Morrow |13",
		"S Ikeda |28",
		"N Albrecht |18",
		"Quinn T |49",
		"Rudy P |49"
	};
	
	public readonly string[] AIPlayerNames_List5 = new string[] 
	{
		"P Garrison |25",
		"Hal Brooks |49",
		"R Oberlin |5",
		"V Cole |42",
		"Marco Fenwick |39",
		"Leon Ardito |22"
	};
	
	public readonly string[] AIPlayerNames_List6 = new string[] 
	{
		"Nick G |6",
		"L Moretto |22",
		"K Ashby |25",
		"Gus H |9",
		"Ted Wharton |14",
		"Ida Pell |17"
	};
	
	public readonly string[] AIPlayerNames_List7 = new string[] 
	{
		"Ray D |46",
		"O Halvor |34",
		"Corin de Vries |35",
		"Ravi Nandan |26",
		"Esko Manninen |16",
		"W Harlan |42"
	};
	
	void Start () 
	{
		// The leading space pads the number inside the label.
		Coins.text = " " + PlayerPrefs.GetInt("TotalCoinsGet");
		AIPlayersNameAndFlag();
		GamePlayDetails();
		PlyerName.text = " " + PlayerPrefs.GetString("PlayerName");
		// FLAGCOUNT is 1-based, so a stored 3 shows FlagSprite[2].
		int flagNo = PlayerPrefs.GetInt("FLAGCOUNT");
		PlayerFlagImage.sprite = FlagSprite[flagNo-1];
	}
	
	void Update () 
	{
	
	}
	
	void AIPlayersNameAndFlag()
	{
		// A value below 1 means no roster has been picked yet. Random.Range with int arguments
		// excludes its upper bound, so this yields 1 to 7, one value per list, and StartTournament
		// is then set so later visits skip the roll.
		if(PlayerPrefs.GetInt("StartTournament") < 1)
		{
			RandomIndex = Random.Range(1,8);
			PlayerPrefs.SetInt("PlayerListNo",RandomIndex);
			PlayerPrefs.SetInt("StartTournament",1);
		}
		
		
		// Reading the number back from prefs, instead of using the fresh roll, makes first and
		// later visits take the same path. A stored value outside 1 to 7 matches no case and
		// leaves the slots as set in the scene.
		RandomIndex = PlayerPrefs.GetInt("PlayerListNo");
		switch (RandomIndex)
		{
			case 1:
			
					for(int i = 0;i < 6; i++)
					{
						// Example: an entry "X |12" splits into "X " and "12", so the label shows
						// "X " and the sprite is FlagSprite[11]. The pref AIName1 is saved as "X
						// |12", the same text as the source entry.
						string[] NameAndFlag = AIPlayerNames_List1[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
						
						
					
				break;
				
			case 2:
			
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List2[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
						print("flagg " + NameAndFlag[1]);
					}
				
				break;
				
				case 3:
				
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List3[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
				
				break;
				
				case 4:
				
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List4[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
				
				break;
				
				case 5:
				
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List5[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
				
				break;
				
				case 6:
				
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List6[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
				
				break;
				
				case 7:
				
				
					for(int i = 0;i < 6; i++)
					{
						string[] NameAndFlag = AIPlayerNames_List7[i].Split('|');
						AIPlayerName[i].text = string.Empty + NameAndFlag[0];
						int FlagNo = int.Parse(NameAndFlag[1]);
						AIFlagImage[i].sprite = FlagSprite[FlagNo-1];
						PlayerPrefs.SetString("AIName"+ (i+1),NameAndFlag[0] + "|" + NameAndFlag[1]);
					}
				
				break;
		}
	}
	
	void GamePlayDetails()
	{
		// CurrentTourney 1 to 8 selects CityImageSprite[n-1] plus the matching city name and level
		// text; any other value matches no case and leaves the image and texts unchanged.
		int LevelChoose = PlayerPrefs.GetInt("CurrentTourney");
		switch (LevelChoose)
		{
			case 1:
			
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "TOKYO ";
					
				break;
			case 2:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "SYDNEY ";
				break;
			case 3:
				
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "MOSCOW ";
				break;
			case 4:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "HONG KONG ";
				break;
			case 5:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "LONDON ";
				break;
			case 6:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "RIO ";
				break;
			case 7:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "NEW YORK ";
				break;
			case 8:
					CountryCityImage.sprite = CityImageSprite[LevelChoose-1];
					LevelNo.text = "CHALLENGE :  LEVEL - " + LevelChoose;
					CityName.text = "LAS VEGAS ";
				break;
		
				
		}
	}
	
	public void OnBackClick ()
	{
	// Plays the click sound, highlights the button and animates it; the panel swap waits in
	// waitForBackToMenu so the animation can show.
	GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		BackButton.material = ImgColrMat;
		BackButton.animation.Play("BackbtnAnim");
		StartCoroutine(waitForBackToMenu());
	}
	
	public void OnStartGameClick ()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		StartGameBtn.animation.Play("btnClikAnim");
		// Disabling the button stops repeated taps from charging twice. Only the OK path
		// re-enables it; on success it stays disabled while the scene loads.
		StartGameBtn.GetComponent<Button>().interactable = false;
		int obtainedCoins =  PlayerPrefs.GetInt("TotalCoinsGet");
		// The entry fee is 100 coins. With 250 coins the label and pref become 150 and the game
		// loads; with 99 coins the warning shows and the total is unchanged.
		if(obtainedCoins >= 100)
		{
			// Clears the previous match state before GamePlay reads it.
			ResetPrefValue();
			Coins.text = " " + (obtainedCoins - 100);
			PlayerPrefs.SetInt("TotalCoinsGet",(obtainedCoins - 100));
			StartCoroutine(waitForGamePlayScene());
			
		}
		else
		{
			StartCoroutine(WaitForWarningMessage());
		}
	}
	
	IEnumerator WaitForWarningMessage()
	{
		// The delay lets the button animation play before the popup covers it.
		yield return new WaitForSeconds(0.3f);
		warningmessge.SetActive(true);
	}
	
	
	public void ONOkClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		OKButton.GetComponent<Animation>().animation.Play("btnClikAnim");
		OKButton.GetComponent<Image>().material = BtnMat;
		StartCoroutine(waitForOkClick());
	}
	
	IEnumerator waitForOkClick()
	{
		yield return new WaitForSeconds(0.3f);
		// Clearing the material returns the OK button to its default look before the warning hides
		// and Start becomes usable again.
		OKButton.GetComponent<Image>().material = null;
		warningmessge.SetActive(false);
		StartGameBtn.GetComponent<Button>().interactable = true;
	}
	
	IEnumerator waitForBackToMenu()
	{
		yield return new WaitForSeconds(0.3f);
		// The world canvas is created before selfObject is destroyed, so a panel is always on
		// screen during the swap.
		Instantiate(WorldCanvasObj);
		Destroy(selfObject);
		
	}
	
	IEnumerator waitForGamePlayScene()
	{
	yield return new WaitForSeconds(0.3f);
		LoadingObj.SetActive(true);
		// About 3.3 seconds pass from click to LoadLevel, with the loading overlay visible for the
		// last 3.
		yield return new WaitForSeconds(3);
		Application.LoadLevel("GamePlay");
	}
	
	void ResetPrefValue()
	{
			// Zeroes indices 0 to 20 of the score, strike and spare keys, then 0 to 9 of the total
			// keys. FrameCounter and RoundCounter restart at 1 rather than 0, and AIScore0 to
			// AIScore6 are cleared; the AI-prefixed roll and total keys cleared in
			// GameModeSelScript are not touched here.
			for(int i = 0 ; i < 21; i ++)
			{
				PlayerPrefs.SetInt("ScoreGetd"+i,0);
				PlayerPrefs.SetInt("StrikeIndication"+i,0);
				PlayerPrefs.SetInt("SpareIndication"+i,0);
			}
			for(int i = 0 ; i < 10; i ++)
			{
				PlayerPrefs.SetInt("TotalScore"+i,0);
				PlayerPrefs.SetInt("TotalSave"+i,0);
			}
			
			PlayerPrefs.SetInt("LBoard_score",0);
			PlayerPrefs.SetInt("PinCount",0);
			PlayerPrefs.SetInt("FrameCounter",1);
			PlayerPrefs.SetInt("RoundCounter",1);
			for(int i = 0; i < 7 ; i++)
			{
				PlayerPrefs.SetInt("AIScore"+i,0);
			}
	}
	
}
