/*
 * Pages through five rooms. The page is kept in PlayerPrefs as RoomSelect, which Start resets to
 * 0, and mirrored in nextCount. Each move plays slide animations and blocks input for 0.7 seconds
 * through isRoom. Half a second later, only the current room is left active. The buy button shows
 * only for rooms not yet bought.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class roomselectScript : MonoBehaviour {

	public GameObject[] rooms;
	public AudioClip btnClick;
	private int nextCount;
	public GameObject shopmenupref;
	public GameObject nextBtn;
	public GameObject backBtn;
	public GameObject buyBtn;
	public bool isRoom=true;

	private int coins;

	public Text coinText;
	// Use this for initialization

	void OnEnable()
	{
		// OnEnable runs before Start on first enable, so nextCount is still 0 here.
		if(PlayerPrefs.GetInt("buyRoom"+nextCount)>0)
		{
			buyBtn.SetActive(false);
		}
		else
		{
			buyBtn.SetActive(true);
		}
	}

	void Start () 
	{
		PlayerPrefs.SetInt("RoomSelect",0);
		coins=PlayerPrefs.GetInt("Coins");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The buy button is checked every frame, so it follows page changes and purchases.
		coinText.text=string.Empty+coins;
		if(PlayerPrefs.GetInt("buyRoom"+nextCount)>0)
		{
			buyBtn.SetActive(false);
		}
		else
		{
			buyBtn.SetActive(true);
		}
	}

	public void backMenuclick()
	{
		Instantiate(shopmenupref);
		Destroy(gameObject);

	}
	public void nextClic()
	{
		nextCount=PlayerPrefs.GetInt("RoomSelect");
		if(isRoom)
		{

			// Pages run 0 to 4. Going from page 3 to 4 hides next, because 4 is the last room.
			if(nextCount<5)
			{
				audio.PlayOneShot(btnClick);
				// isRoom stays false until waitForRoom sets it back, so clicks during the
				// 0.7-second slide are ignored.
				isRoom=false;
				StartCoroutine(waitForRoom());
				backBtn.SetActive(true);
				Debug.Log("clicked");
				nextCount=nextCount+1;
				PlayerPrefs.SetInt("RoomSelect",nextCount);
				rooms[nextCount].animation.Play("ballImgLeftToRight");
				rooms[nextCount-1].animation.Play("ballFadeLeftToRight");
				if(nextCount==4)
				{
					nextBtn.SetActive(false);
				}
				else
				{
					nextBtn.SetActive(true);	
				}
			
			}
			// This runs even when the page did not change, which restarts the delayed refresh of
			// the current room.
			ballselected();
		}
	}

	public void backClick()
	{
		nextCount=PlayerPrefs.GetInt("RoomSelect");
		if(isRoom)
		{

			if(nextCount>0)
			{
				audio.PlayOneShot(btnClick);
				isRoom=false;
				StartCoroutine(waitForRoom());
				nextCount=nextCount-1;
				PlayerPrefs.SetInt("RoomSelect",nextCount);
				rooms[nextCount].animation.Play("ballimgrightToLeft");
				rooms[nextCount+1].animation.Play("ballFadeRightToLeft");
				// A step back always leaves a later room, so next is shown again.
				nextBtn.SetActive(true);
				if(nextCount==0)
				{
					backBtn.SetActive(false);
				}
				else
				{
					backBtn.SetActive(true);	
				}
			}
			ballselected();
		}
	}

	public void ballselected()
	{
		switch(nextCount)
		{
		case 0:
			StartCoroutine(waitForDisable());
			rooms[0].SetActive(true);
			break;
			
		case 1:
			StartCoroutine(waitForDisable());
			rooms[1].SetActive(true);
			break;
			
		case 2:
			StartCoroutine(waitForDisable());
			rooms[2].SetActive(true);
			break;
			
		case 3:
			StartCoroutine(waitForDisable());
			rooms[3].SetActive(true);
			break;
			
		case 4:
			StartCoroutine(waitForDisable());
			rooms[4].SetActive(true);
			break;
		}
	}


	IEnumerator waitForDisable()
	{
		yield return new WaitForSeconds(0.5f);
		for(int i=0;i<5;i++)
		{
			rooms[i].SetActive(false);
		}
		rooms[nextCount].SetActive(true);
	}

	public void buyClick()
	{
		audio.PlayOneShot(btnClick);
		nextCount=PlayerPrefs.GetInt("RoomSelect");
		PlayerPrefs.SetInt("buyRoom"+nextCount,1);
		// The 50 coins come off the count cached at Start, and the new total is saved. The text
		// updates in the next Update.
		coins=coins-50;
		PlayerPrefs.SetInt("Coins",coins);
		buyBtn.SetActive(false);
	}


	IEnumerator waitForRoom()
	{
		yield return new WaitForSeconds(0.7f);
		isRoom=true;
	}

}
