// Stand-in for the Facebook sign-in service: the login is refused; nothing is posted.
using UnityEngine;

public class FacebookManager
{
	static readonly FacebookManager instance = new FacebookManager();
	/// <summary>How often a login was asked for; none succeeds.</summary>
	public int loginsRefused;
	public static FacebookManager GetInstance() { return instance; }
	public void SetLogin()
	{
		loginsRefused++;
		Debug.Log("Facebook login refused");
	}
}
