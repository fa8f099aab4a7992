/*
 * Runs a ball shop screen where the player steps through ball images with next and back buttons
 * and buys the one shown. The current index is kept in PlayerPrefs under "BallSelect", and each
 * click handler rereads it into nextCount before changing it. Purchases are stored per index as
 * "buyBall" plus the index. Update redraws the coin count and shows the buy option only while the
 * shown ball has no purchase flag. A click sets isBall false until waitForBall sets it back after
 * 0.7 seconds, so clicks in that window are ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallShopScript : MonoBehaviour 
{
	
	public GameObject[] balls;
	public GameObject shopmenupref;
	public GameObject nextBtn;
	public GameObject backBtn;
	public GameObject buyOption;
	public Text coinText;
	private Animator anim ;
	public AudioClip btnClick;

	private int nextCount = 0;

	private int ball = 0;
	private int coins = 0;
	private bool isBall = true;

	
	void OnEnable()
	{
		if(PlayerPrefs.GetInt("buyBall"+nextCount) > 0)
		{
			buyOption.SetActive(false);
		}
		else
		{
			buyOption.SetActive(true);
		}
	}
	void Start () 
	{
		// The stored selection is reset to the first ball whenever this shop object starts.
		PlayerPrefs.SetInt("BallSelect",0);
		coins = PlayerPrefs.GetInt("Coins");
	}
	void Update () 
	{
		// coins is loaded once in Start, so only changes made here by buyClick show up.
		coinText.text = ""+coins;


		if(PlayerPrefs.GetInt("buyBall"+nextCount) > 0)
		{
			buyOption.SetActive(false);
		}
		else
		{
			buyOption.SetActive(true);
		}
	}
	public void backMenuclick ()
	{

		Instantiate (shopmenupref);
		Destroy(gameObject);
	}
	public void nextClic()
	{
		nextCount = PlayerPrefs.GetInt("BallSelect");
		if(isBall)
		{
			 if(nextCount < 5)
			 {
				audio.PlayOneShot(btnClick);
				 isBall = false;
				 StartCoroutine( waitForBall() );
				 backBtn.SetActive(true);
					nextCount++;
					PlayerPrefs.SetInt("BallSelect",nextCount);
					balls[nextCount].animation.Play ("ballImgLeftToRight");
					balls[nextCount-1].animation.Play ("ballFadeLeftToRight");
					// For example, going from 3 to 4 slides in balls[4], fades balls[3], then
					// hides the next button.
					if(nextCount == 4)
						nextBtn.SetActive(false);
					else 
						nextBtn.SetActive(true);
			 }
			 ballselected();
		}
	}
	public void backClick()
	{
		nextCount = PlayerPrefs.GetInt("BallSelect");
		if(isBall)
		{
			if(nextCount > 0)
			{
				audio.PlayOneShot(btnClick);
				isBall = false;
				StartCoroutine( waitForBall() );
					nextCount--;
					PlayerPrefs.SetInt("BallSelect",nextCount);
					balls[nextCount].animation.Play("ballimgrightToLeft");
					balls[nextCount+1].animation.Play("ballFadeRightToLeft");
					nextBtn.SetActive(true);
					if(nextCount == 0)
						backBtn.SetActive(false);
					else 
						backBtn.SetActive(true);
				  
			}
			ballselected();
		}
	}
	public void ballselected()
	{
		// Every case does the same thing: it shows the chosen ball now, and waitForDisable then
		// hides all five and shows it again after 0.5 seconds.
		switch(nextCount)
		{
			
			case 0: StartCoroutine(waitForDisable());
				balls[nextCount].SetActive(true);
				break;
			case 1:
				StartCoroutine(waitForDisable());
				balls[nextCount].SetActive(true);
					break;
			case 2:
				StartCoroutine(waitForDisable());
				balls[nextCount].SetActive(true);
					break;
			case 3:
				StartCoroutine(waitForDisable());
				balls[nextCount].SetActive(true);
					break;
			case 4:
				StartCoroutine(waitForDisable());
				balls[nextCount].SetActive(true);
					break;

				 
		}
	}
	IEnumerator waitForDisable()
	{
		
		yield return new WaitForSeconds(0.5f);
		for(int i = 0; i < 5; i++)
		{
			balls[i].SetActive(false);
		}
		balls[nextCount].SetActive(true);
	}
	IEnumerator waitForEnableble()
	{
		yield return new WaitForSeconds(0.15f);
		nextCount = PlayerPrefs.GetInt("BallSelect");
		balls[nextCount].SetActive(true);
	}
	public void buyClick () 
	{
		audio.PlayOneShot(btnClick);
		nextCount = PlayerPrefs.GetInt("BallSelect");
		// Buying at index 2 sets "buyBall2" to 1, so Update hides the buy option for that ball.
		// The price is a fixed 50 coins.
		PlayerPrefs.SetInt("buyBall"+nextCount,1);
		coins = coins - 50;
		PlayerPrefs.SetInt("Coins",coins);
		buyOption.SetActive(false);
	}
	IEnumerator waitForBall()
	{
		yield return new WaitForSeconds(0.7f);
		isBall = true;
	}

}
