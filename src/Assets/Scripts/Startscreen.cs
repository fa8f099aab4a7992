/*
 * Shows the level intro before play: the level number, pin target and time limit, all read from
 * PlayerPrefs. If the last result was a level up ("nextlevel" 1), OnEnable raises the level by one
 * and sets the target to ten times the new level. The OK button then turns on the gameplay UI,
 * timer and managers, and plays the start sound once. It finally disables this component so the
 * game-over screen can re-enable it and run the setup again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Startscreen : MonoBehaviour {

	public Material BtnHigh;
	public GameObject OKButton;
	public GameObject timega;
	public GameObject PinfallCount;
	public GameObject PausedButton;
	public GameObject PowerSlider;
	public GameObject Timer;
	public GameObject Scoreboard;
	public GameObject manager;
	public GameObject startobject;
	public UnityEngine.UI.Image nextButton;
	public GameObject timega1;
	public Text targettext;
	public Text leveltext;
	private int levelcount;
	private int targetcount;
	private int nextlevelcheck;
	public Text timingtext;
	public GameObject GameStartScreen;
	public GameObject TimeScript;
	public GameObject Manager;
	public GameObject Manager1;
	public GameObject MainCam;
	public GameObject SoundManager;
	public GameObject Startsound;
	private bool sound;
	void OnEnable () {
		leveltext.text = ""+PlayerPrefs.GetInt("levelcount");
		targettext.text = ""+PlayerPrefs.GetInt("targetcount");
		timdeTextDisplay();
		GameStartScreen.SetActive(true);
		this.SoundManager.GetComponent<SoundManager>().AlertTone();
		levelcount = PlayerPrefs.GetInt("levelcount");
		targetcount = PlayerPrefs.GetInt("targetcount");
		timega1.SetActive(false);
		nextlevelcheck = PlayerPrefs.GetInt("nextlevel");
		if(nextlevelcheck == 1){
			levelcount++;
			leveltext.text = ""+levelcount;
			PlayerPrefs.SetInt("levelcount", levelcount);
			// Example: level 3 after a win becomes level 4 with target 40, shown as "30 Seconds".
			targetcount = levelcount*10;
			targettext.text = ""+targetcount;
			PlayerPrefs.SetInt("targetcount", targetcount);
			// Called again because the target has just changed.
			timdeTextDisplay();
		}
		
		
	}
	/// <summary>
	/// Maps the target to a time label: 1 to 50 gives 30 s, 60 to 90 gives 45 s, 100 to 140 gives
	/// 60 s, 150 to 200 gives 75 s, and 210 to 250 gives 90 s. Any other value leaves the text
	/// unchanged.
	/// </summary>
	void timdeTextDisplay(){
		if(PlayerPrefs.GetInt("targetcount") >0 && PlayerPrefs.GetInt("targetcount") <51){
			timingtext.text = "30 Seconds";
		}else if(PlayerPrefs.GetInt("targetcount") > 59 && PlayerPrefs.GetInt("targetcount") < 91){
			timingtext.text = "45 Seconds";
		}else if(PlayerPrefs.GetInt("targetcount") > 99 && PlayerPrefs.GetInt("targetcount") < 141){
			timingtext.text = "60 Seconds";
		}else if(PlayerPrefs.GetInt("targetcount") > 149 && PlayerPrefs.GetInt("targetcount") < 201){
			timingtext.text = "75 Seconds";
		}else if(PlayerPrefs.GetInt("targetcount") > 209 && PlayerPrefs.GetInt("targetcount") < 251){
			timingtext.text = "90 Seconds";
		}
	}
	void Start (){
	}
	void Update () {
		
	}
	
	public void OnOkClick(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		OKButton.animation.Play("btnClikAnim");
		OKButton.GetComponent<Image>().material = BtnHigh;
		StartCoroutine(waitokclick());
	}
	IEnumerator waitokclick(){
		yield return new WaitForSeconds(0.5f);
		OKButton.GetComponent<Image>().material = null;

			timega.SetActive(true);
			PinfallCount.SetActive(true);
			PausedButton.SetActive(true);
			Timer.SetActive(true);
			// The timer is unpaused before its component is enabled so it starts counting at once.
			TimeScript.GetComponent<Timecount>().ispause = false;
			TimeScript.GetComponent<Timecount>().enabled = true;
			Scoreboard.SetActive(true);
			manager.SetActive(true);
			MainCam.GetComponent<PinBallRoom>().enabled = true;
			// Enabling Speed_GameManager spawns the first pin set and ball through its OnEnable.
			Manager.GetComponent<Speed_GameManager>().enabled = true;
			Manager.GetComponent<SpeedGUIManager>().enabled = true;
			startobject.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			// The sound flag persists across enables, so the start sound plays only after the
			// first OK click while this component exists.
			if(!sound){
				Startsound.GetComponent<TwoPlayerSound>().startgamesound();
				sound = true;
			}
			// Manager1's Startscreen is disabled so that the next OnEnable, triggered by the
			// game-over buttons, sets up the level again.
			Manager1.GetComponent<Startscreen>().enabled = false;


	}
}
