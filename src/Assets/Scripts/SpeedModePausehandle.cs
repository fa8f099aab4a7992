/*
 * Handles restart from the speed-mode pause panel. OnRestartClick restores time, marks the
 * PauseScript as closing and plays the click. Then waitrestart clears score prefs, removes the
 * ball, pins and touch manager, resets the camera, hides the in-game UI and this panel, and
 * re-enables Startscreen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SpeedModePausehandle : MonoBehaviour {
	public GameObject Timer1;
	public GameObject startobject;
	public GameObject PinfallCount;
	public GameObject Gutter;
	public GameObject ballposition;
	public GameObject PausedButton;
	public GameObject PowerSlider;
    public Material BtnHigh;
	public GameObject Scoreboard;
	public GameObject manager;
	public Image restart;
    public GameObject soundManager;
    public GameObject Restart;
    public GameObject maincam;
    public GameObject Manager;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

    public void OnRestartClick()
    {
        // Time scale goes back to 1 first, because WaitForSeconds uses scaled time. With time
        // stopped, the 0.5 s wait in waitrestart would never finish.
        Time.timeScale = 1f;
        // A pending waitPause coroutine checks this flag before stopping time.
        GetComponent<PauseScript>().isClosing = true;
        soundManager.GetComponent<SoundManager>().buttonClick();
        Restart.animation.Play("btnClikAnim");
        Restart.GetComponent<Image>().material=BtnHigh;
        StartCoroutine(waitrestart());
    }

    IEnumerator waitrestart()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("nextlevel", 0);
        PlayerPrefs.SetInt("PinCount", 0);
        Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
        Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
        Destroy(GameObject.Find("BowlingBall(Clone)"));
        maincam.GetComponent<SmoothFollowCSharp>().enabled = false;
        // Camera follow is turned off and the camera is returned to a fixed start position.
        maincam.transform.position=new Vector3(-60.76f,0.96f,-6.96f);
        startobject.SetActive(true);
        gameObject.SetActive(false);
        PinfallCount.SetActive(false);
        PausedButton.SetActive(false);
        PowerSlider.SetActive(false);
        Timer1.SetActive(false);
        Scoreboard.SetActive(false);
        manager.SetActive(false);
        restart.material=null;
        Manager.GetComponent<Startscreen>().enabled=true;
      }

    /// <summary>
    /// Clears the same stored scoring keys as P_GameManager.Reset and also sets AIName 0 to 6 to a
    /// single space.
    /// </summary>
    void Reset()
    {
        for (int i = 0; i < 21; i++)
        {
            PlayerPrefs.SetInt("ScoreGetd" + i, 0);
            PlayerPrefs.SetInt("StrikeIndication" + i, 0);
            PlayerPrefs.SetInt("SpareIndication" + i, 0);
        }
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("TotalScore" + i, 0);
            PlayerPrefs.SetInt("TotalSave" + i, 0);
        }

        PlayerPrefs.SetInt("LBoard_score", 0);
        PlayerPrefs.SetInt("PinCount", 0);
        PlayerPrefs.SetInt("FrameCounter", 0);
        PlayerPrefs.SetInt("RoundCounter", 0);
        
       for(int i=0;i<7;i++)
        {
            PlayerPrefs.SetInt("AIScore" + i, 0);
            PlayerPrefs.SetString("AIName" + i, " ");
        }
    }
}
