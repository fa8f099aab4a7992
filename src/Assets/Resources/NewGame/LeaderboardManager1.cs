/*
 * Sends one score to a web leaderboard as a GET request carrying the name, score, country, device
 * ID and an MD5 hash of name, score and key, and marks the player registered on success.
 */
using UnityEngine;
using System.Collections;

public class LeaderboardManager1 : MonoBehaviour 
{
	private static string secretKey = "YOUR_SECRET_KEY";
	private static string addScoreURL = "http://scores.example/leaderboard/bowling3d/addscore.php?";

	public static IEnumerator PostScores(string name, int score, string country)
	{
		string UID=CreateProfile.GetUniqueID();
		string hash=MD5Test.Md5Sum (name+score+secretKey);
		string post_url = addScoreURL + "uname="+ WWW.EscapeURL(name)+"&uscore=" + score + "&ucountry="+WWW.EscapeURL(country)+ "&hash=" + hash + "&uid=" + UID;

		WWW hs_post = new WWW(post_url);
		// The method is static, so a MonoBehaviour must run it with StartCoroutine; it resumes
		// once the request ends.
		yield return hs_post;
		if(hs_post.error != null)
		{
			print("There was an error posting the high score: " + hs_post.error);
		}
		else
		{
			PlayerPrefs.SetInt("Registered",1);
		}
	}
}
