/*
 * Runs the tournament map. Start reads PlayerLevel, unlocks each tournament below it and shows
 * trophies for those saved as won. A country click opens its disc and closes the others. Next
 * saves CurrentTourney; next and back wait 0.3 seconds for the button animation before swapping
 * screens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Worldselection : MonoBehaviour
{
	public GameObject[] countryDisc;
	public GameObject nextbtn;
	public GameObject challengeObj;
	public GameObject backBtn;
	public GameObject GameInfoObject;
	public 	Image[] img;
	public Material imgHighlt;
	public Button[]  tournament;
	private int playerLevel;

	private int currentTourney;

	public GameObject[] LockedImage;
	public GameObject[] TrouphyImage;
	public GameObject[] MapParticle;
	public GameObject[] WinPrizeObj;
	public Sprite Greemission;
	// Use this for initialization
	void Start () 
	{
		playerLevel = PlayerPrefs.GetInt("PlayerLevel");
		if(playerLevel<9)
		{
			// Expects PlayerLevel of at least 1, since level 1 maps to element 0; from level 9 up,
			// no map particle is lit.
			MapParticle[playerLevel-1].SetActive(true);
		}
		// Tournaments are 1-based: with PlayerLevel 3, i takes 1 and 2 and unlocks elements 0 and
		// 1, while tournament 3 keeps its lock.
		for(int i=1;i<playerLevel;i++)
		{
			LockedImage[i-1].SetActive(false);
			tournament[i-1].GetComponent<Image>().sprite=Greemission;
			if(PlayerPrefs.GetInt("PlayerLevelWin"+i)>0)
			{
			
						TrouphyImage[i-1].SetActive(true);
						WinPrizeObj[i-1].SetActive(true);
			}
			else
			{
				TrouphyImage[i-1].SetActive(false);
				WinPrizeObj[i-1].SetActive(false);
			}
		}
	}

	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void CountryClick(int index)
	{
		currentTourney=index;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		// index is 1-based, so index 3 opens countryDisc[2] and closes the other seven.
		for(int i=0;i<8;i++)
		{
			if(i==index-1)
			{
				countryDisc[i].animation.Play("turnamentOpen");
				countryDisc[index-1].SetActive(true);
			}
			else
			{
				countryDisc[i].animation.Play("turnamentClose");
				// Each closed disc is deactivated only after its close animation has had 0.3
				// seconds.
				StartCoroutine(wait(i));
			}
		}

		// The tournament equal to PlayerLevel is the current one, so it can be entered as well.
		if(index<=playerLevel)
		{
			nextbtn.SetActive(true);
		}
		else
		{
			nextbtn.SetActive(false);
		}
	}

	public void backClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		img[0].material=imgHighlt;
		backBtn.animation.Play("BackbtnAnim");
		StartCoroutine(waitBack());
	
	}

	IEnumerator wait(int i)
	{
		yield return new WaitForSeconds(0.3f);
		countryDisc[i].SetActive(false);
	}

	
	IEnumerator waitBack()
	{
		yield return new WaitForSeconds(0.3f);
		Instantiate(challengeObj);
		Destroy(gameObject);
	}

	public void OnNextClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();

		PlayerPrefs.SetInt("CurrentTourney",currentTourney);

		img[1].material=imgHighlt;
		nextbtn.animation.Play("BackbtnAnim");
		StartCoroutine(WaitForGameInfo());
		
	}

	IEnumerator WaitForGameInfo()
	{
		yield return new WaitForSeconds(0.3f);
		Instantiate(GameInfoObject);
		Destroy(gameObject);
	}

}
