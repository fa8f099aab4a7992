/*
 * At start, calls ProfileScript.NewPlayerValues while isfirsttime is below 1, then spawns the
 * profile screen until isFirstEnter is set, or the main menu after that. checkPurchase spawns a
 * no-internet message when the network is unreachable.
 */
using UnityEngine;
using System.Security.Cryptography;

public class UIManagerScript : MonoBehaviour 
{
	public GameObject main_Menu;
	public GameObject profile;
	private GameObject menuPref;
	public GameObject NoInternetmsg;
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("isfirsttime")<1)
			ProfileScript.NewPlayerValues();
		if(PlayerPrefs.GetInt("isFirstEnter")<1)
		{
			Instantiate(profile);
		}
		else
		{
			Instantiate(main_Menu);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void checkPurchase(int index)
	{
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			switch(index)
			{
				case 0:
				break;
				case 1:
				break;
				case 2:
				break;
				case 3:
				break;
			}
		}
		else
		{
			Instantiate(NoInternetmsg);
		}
	}
}
