/*
 * Handles the pause panel's Resume, Restart and Quit buttons. Each one restores normal time, plays
 * a click animation with a highlight material and then acts after a half-second coroutine. Restart
 * and Quit first clear the stored match progress through Reset.
 */
using UnityEngine;
using System.Collections;

public class PauseScript : MonoBehaviour 
{
	public Material BtnHigh;
	public GameObject SoundManager, ResumeBtn, restartBtn, QuitBtn;
	public bool isClosing;

	void Start () 
	{}


	void Update () 
	{}

	void OnEnable ()
	{ isClosing = false; }
	
	public void OnResumeClick()
	{

		// timeScale goes back to 1 first, because WaitForSeconds runs on scaled time and would not
		// finish while time is stopped.
		Time.timeScale = 1f;
		isClosing = true;

		SoundManager.GetComponent<SoundManager>().buttonClick();
		ResumeBtn.animation.Play ("btnClikAnim");
		ResumeBtn.GetComponent<UnityEngine.UI.Image>().material = BtnHigh;
		StartCoroutine (waitresume ());
		
	}
	IEnumerator waitresume(){
		yield return new WaitForSeconds (0.5f);
		ResumeBtn.GetComponent<UnityEngine.UI.Image>().material =null;
			this.gameObject.SetActive(false);
		// In the speedmode scene, the Timecount on the "Time" object is unpaused as well.
		if (Application.loadedLevelName == "speedmode") {
			GameObject.Find ("Time").GetComponent<Timecount>().ispause=false;
		}
	}
	public void OnRestartClick()
	{
		Time.timeScale = 1f;
		isClosing = true;


		SoundManager.GetComponent<SoundManager>().buttonClick();
		restartBtn.animation.Play ("btnClikAnim");
		restartBtn.GetComponent<UnityEngine.UI.Image>().material = BtnHigh;
		
		StartCoroutine (waitrestart ());
	}

	
	
	/// <summary>
	/// Reloads the current scene after clearing progress.
	/// </summary>
	IEnumerator waitrestart(){
		yield return new WaitForSeconds (0.5f);
		restartBtn.GetComponent<UnityEngine.UI.Image>().material =null;

		Reset();
		if (Application.loadedLevelName == "AIChallengeMode") {
			Application.LoadLevel (Application.loadedLevel);
		} else {
			Application.LoadLevel (Application.loadedLevel);
			
		}
	}
	public void OnQuitClick()
	{
		Time.timeScale = 1f;
		isClosing = true;


		// isClosing and IsPaused are set at once, before the delayed scene change.
		PlayerPrefs.SetInt("IsPaused",1);

		SoundManager.GetComponent<SoundManager>().buttonClick();
		QuitBtn.animation.Play ("btnClikAnim");
		QuitBtn.GetComponent<UnityEngine.UI.Image>().material = BtnHigh;
		
		PlayerPrefs.SetInt("isFirstdemo",1);

		StartCoroutine (waitQuit ());


	}
	IEnumerator waitQuit(){
		yield return new WaitForSeconds (0.5f);
		QuitBtn.GetComponent<UnityEngine.UI.Image>().material =null;

		Reset();
		
		Application.LoadLevel("Menu_Scene");
		
		// In speedmode, the stored score and nextlevel are also set to zero.
		if (Application.loadedLevelName == "speedmode") {
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("nextlevel", 0);
		}
	}
	
	
	/// <summary>
	/// Sets to zero the 21 throw slots, the 10 frame totals for player and AI, both board scores,
	/// the pin count, the counters and AIScore0 to AIScore6.
	/// </summary>
	void Reset()
	{
		for (int index = 0; index < 21; index++)
		{
			PlayerPrefs.SetInt("ScoreGetd" + index, 0);
			PlayerPrefs.SetInt("StrikeIndication" + index, 0);
			PlayerPrefs.SetInt("SpareIndication" + index, 0);
		}
		
		for (int index = 0; index < 10; index++)
		{
			PlayerPrefs.SetInt("TotalScore" + index, 0);
			PlayerPrefs.SetInt("AITotalScore" + index, 0);
			
			PlayerPrefs.SetInt("TotalSave" + index, 0);
			PlayerPrefs.SetInt("AITotalSave" + index, 0);
			
		}
		
		PlayerPrefs.SetInt("LBoard_score", 0);
		PlayerPrefs.SetInt("AILBoard_score",0);
		PlayerPrefs.SetInt("PinCount", 0);
		PlayerPrefs.SetInt("FrameCounter", 0);
		PlayerPrefs.SetInt("RoundCounter", 0);
		
		for (int index = 0; index < 7; index++)
		{
			PlayerPrefs.SetInt("AIScore" + index, 0);
		}
		
	}
}
