/*
 * Shows the saved player and AI names and scores in four Text fields, reloading them from
 * PlayerPrefs whenever the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNameHudPanel : MonoBehaviour {

	public Text Playername , AiPlayername , Playerscore , AiPlayerscore;

	void OnEnable(){
		Playername.text = PlayerPrefs.GetString ("PlayerName");
		AiPlayername.text = PlayerPrefs.GetString ("AIPlayerNamess");
		// Missing score keys read as 0.
		Playerscore.text =  PlayerPrefs.GetInt ("LBoard_score").ToString ();
		AiPlayerscore.text =   PlayerPrefs.GetInt ("AILBoard_score").ToString ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
