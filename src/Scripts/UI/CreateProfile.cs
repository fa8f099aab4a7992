/*
 * Takes the player through profile creation: entering a name, choosing a flag, and optionally
 * registering with an online leaderboard before opening the profile or main menu. The nextCount
 * field tells the shared wait coroutine which step it is finishing. A value of 1 swaps the name
 * panel for the flag panel and saves the name; any other value destroys preloadPref and opens a
 * menu. Registration runs only when the network is reachable and "Registered" is below 1. Whether
 * it succeeds or fails, it ends in wait, saving Registered as 1 or 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CreateProfile : MonoBehaviour 
{
	public Text EditText;
	private string text;
	public  GameObject preloadPref;
	private GameObject profilePref;
	private GameObject MainMenu_ManagerPref;

	public GameObject flagSelMenu;
	public GameObject createmenu;
	public GameObject profilemenu;
	public GameObject MainMenu_Manager;
	public ScrollRect sc;
	private int backcheck;
	private int nextCount;
	public Image[] img;
	public Material btnHigh;

	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreURL = "http://scores.example/leaderboard/bowling3d/addscore.php?";
	private string updateScoreURL ="http://scores.example/leaderboard/bowling3d/scoreupdate.php?";
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame: the name is forced to upper case, and the Done button stays
		// interactable only while the name is at least 3 characters long.
		EditText.text=EditText.text.ToUpper();
		if(EditText.text.Length>=3)
		{
			img[0].GetComponent<Button>().interactable=true;
		}
		else
		{
			img[0].GetComponent<Button>().interactable=false;
		}
	}

	public void DoneBtn()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		img[0].material=btnHigh;
		// This must be set before wait runs so that it takes the name-to-flag branch.
		nextCount=1;
		if(EditText.text.Length>=3)
		{
		img[0].GetComponent<Animation>().animation.Play("BackbtnAnim");
		StartCoroutine(wait());
		}
	}

	public void OnNextClick()
	{

		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		img[1].GetComponent<Button>().interactable=false;
		img[1].GetComponent<Animation>().animation.Play("BackbtnAnim");
		img[1].material=btnHigh;
		nextCount=2;
		// The Next button is disabled first. If FLAGCOUNT is 0 or less, nothing further happens
		// and the button stays disabled.
		int flagIndex=PlayerPrefs.GetInt("FLAGCOUNT");
		string playerName=PlayerPrefs.GetString("PlayerName");
		string flagId= string.Empty + flagIndex;
        PlayerPrefs.SetInt("CurrentCountry", flagIndex);
		if(flagIndex>0)
		{
			PlayerPrefs.SetInt("SCORE",0);
			PlayerPrefs.SetString("COUNTRY",flagId);
			PlayerPrefs.SetString("NAME",playerName);

			if(Application.internetReachability!=NetworkReachability.NotReachable &&  PlayerPrefs.GetInt("Registered")<1)
			{
				PlayerPrefs.SetInt("firstProfileset", 1);
				StartCoroutine(PostScores(playerName,0,flagId));
			}
			else
			{
				PlayerPrefs.SetInt("firstProfileset", 1);
				StartCoroutine(wait());
			}

		}




	}

	/// <summary>
	/// Joins the first two characters of PlayerName (inserted as text) with hex values for the
	/// seconds since a fixed epoch, Unity time in microseconds, and a random number below
	/// 1000000000. The result is saved under "ID". The name must have at least two characters; the
	/// Done step requires three.
	/// </summary>
	public static string GetUniqueID()
	{
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp;
		System.Random random = new System.Random();

		timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		string Name=PlayerPrefs.GetString("PlayerName");
		string deviceUniqueIdentifier =  
			string.Format("{0:X}", Name.Substring(0,2)) 	+           // Add the start of the player name to the string.
			string.Format("{0:X}", System.Convert.ToInt32(timestamp))+           // Add the time stamp to the string.
				string.Format("{0:X}", System.Convert.ToInt64(Time.time * 1000000)) + // Convert Unity time to long and add it to the string.
				string.Format("{0:X}", random.Next(1000000000));                      // Add a random number to the string.
		
		PlayerPrefs.SetString("ID",deviceUniqueIdentifier);
		PlayerPrefs.Save();
		return deviceUniqueIdentifier;
	}



    /// <summary>
    /// Each arrow click shifts the flag list 480 units, with no bounds check.
    /// </summary>
    public void rightArrowClick()
	{
		sc.content.transform.Translate(Vector3.left*480);
		
	}
	
	public void leftArrowClick()
	{
		sc.content.transform.Translate(Vector3.right*480);
	}

	/// <summary>
	/// The request carries the escaped name and country, the score, a hash from MD5Test.Md5Sum over
	/// name, score and key, and a fresh ID. It yields until the request completes; a non-null error
	/// saves Registered as 0.
	/// </summary>
	IEnumerator PostScores(string name,int score,string country)
	{
		string UID=GetUniqueID();
		string hash=MD5Test.Md5Sum (name+score+secretKey);
		string post_url = addScoreURL + "uname="+ WWW.EscapeURL(name)+"&uscore=" + score + "&ucountry="+WWW.EscapeURL(country)+ "&hash=" + hash + "&uid=" + UID;
		
		WWW hs_post = new WWW(post_url);
		yield return hs_post;
		print(post_url);
		if(hs_post.error != null)
		{
			PlayerPrefs.SetInt("Registered",0);			print("There was an error posting the high score: " + hs_post.error);
			StartCoroutine(wait());
		}
		else
		{
			print("success");
			PlayerPrefs.SetInt("Registered",1);
			StartCoroutine(wait());
		}
	}

	IEnumerator destroypreload()
	{
		yield return new WaitForSeconds(1f);
		Destroy(preloadPref);
	}
	
	
	/// <summary>
	/// After 0.2 s, nextCount picks the step. When "back" is 1 the profile menu is created,
	/// otherwise the main menu.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.2f);
		if(nextCount==1)
		{
			flagSelMenu.SetActive(true);
			createmenu.SetActive(false);
			PlayerPrefs.SetString("PlayerName",EditText.text);
		}
		else
		{
			Destroy(preloadPref);
			backcheck=PlayerPrefs.GetInt("back");
			if(backcheck==1)
			{
				profilePref=Instantiate(profilemenu) as GameObject;
			}
			else
			{
				MainMenu_ManagerPref=Instantiate (MainMenu_Manager) as GameObject;
			}
		}
	}
}
