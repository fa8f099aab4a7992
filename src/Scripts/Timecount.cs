/*
 * Runs the countdown for a timed bowling mode. OnEnable picks the starting seconds from the
 * targetcount preference, and Update counts down and draws the label. At zero, Update tears down
 * the lane objects and hides the play UI, then once shows a time-up message before spawning the
 * game-over object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timecount : MonoBehaviour
{

    public Text timerLabel;
    public float time;
    public GameObject Timer;
    public GameObject manager;
	public GameObject gameroverobject;
	/// <summary>
	/// Ensures only one blink coroutine starts per countdown; OnEnable clears it again.
	/// </summary>
	bool isBlinking = false;

    [HideInInspector]
    public bool ispause;
    public GameObject BallsChangedPanle;
    public GameObject B_Changedbtn;
    public Material BtnHigh;
    int score;//scoring variable
    int nextlevel;
    /// <summary>
    /// Cleared after the game-over coroutine starts, because the zero-time block keeps running
    /// every frame.
    /// </summary>
    [HideInInspector]
    public bool isover;

    public GameObject PinfallCount;
    public GameObject PausedButton;
    public GameObject PowerSlider;
    public GameObject Scoreboard;
	public GameObject PinDropMSg;
    public GameObject TimeUpsMsg;
    public GameObject Manager;
    public GameObject mainCam;
    private GameObject ballclone;
    public SpeedSliderActivity SpeedActivity;
	public GameObject AllPinsSetUi;
void OnEnable()
    {
        isover = true;
        isBlinking = false;
        timerLabel.color = Color.white;

        // Bands: 1–50 gives 30 s, 60–90 gives 45, 100–140 gives 60, 150–200 gives 75, and 210–250
        // gives 90. Values between bands, such as 55, leave time unchanged.
        if (PlayerPrefs.GetInt("targetcount") > 0 && PlayerPrefs.GetInt("targetcount") < 51)
        {
            time = 30;
        }
        else if (PlayerPrefs.GetInt("targetcount") > 59 && PlayerPrefs.GetInt("targetcount") < 91)
        {
            time = 45;
        }
        else if (PlayerPrefs.GetInt("targetcount") > 99 && PlayerPrefs.GetInt("targetcount") < 141)
        {
            time = 60;
        }
        else if (PlayerPrefs.GetInt("targetcount") > 149 && PlayerPrefs.GetInt("targetcount") < 201)
        {
            time = 75;
        }
        else if (PlayerPrefs.GetInt("targetcount") > 209 && PlayerPrefs.GetInt("targetcount") < 251)
        {
            time = 90;
        }
    }
    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // The clock stops while paused or while the ball is touching the pins.
        if (!ispause && !SpeedActivity.IsballTouchToPin)
            time -= Time.deltaTime;

        // Parts come from truncating time, so 75.4 shows 00 : 01 : 15.
        int hours = (int)time / 3600;
        int minutes = (int)time / 60 % 60;
        int seconds = (int)time % 60;





        timerLabel.text = string.Format("{0:00} : {1:00} : {2:00}", hours, minutes, seconds);

        // With truncation this fires once the time drops below 11 s, e.g. at 10.9.
        if ( hours <= 0&& minutes <= 0 && seconds <= 10)
        {
			if (!isBlinking)
			{
				timerLabel.color = Color.red;
				isBlinking = true;
				StartCoroutine(BlinkText());
			}

            // Also true for any time under 1 s, so the round ends when the label reads 00 : 00 :
            // 00.
            if (hours <= 0 && minutes <= 0 && seconds <= 0)
            {
                time = 0;
                Manager.GetComponent<Speed_GameManager>().enabled = false;
                Manager.GetComponent<SpeedGUIManager>().enabled = false;
                mainCam.GetComponent<SmoothFollowCSharp>().enabled = false;
                mainCam.transform.position = new Vector3(-60.76f, 0.96f, -6.96f);
                mainCam.GetComponent<PinBallRoom>().enabled = false;

                Destroy(GameObject.Find("Bowling_AllPin2(Clone)"));
                Destroy(GameObject.Find("BowlingBall(Clone)"));
                Destroy(GameObject.Find("shadow(Clone)"));
                // Destroys the objects named PinShadow1 to PinShadow10 and Room01(Clone) to
                // Room05(Clone).
                for (int i = 1; i < 11; i++)
                {
                    Destroy(GameObject.Find("PinShadow" + i));
                }
                for (int j = 1; j < 6; j++)
                {
                    Destroy(GameObject.Find("Room0" + j + "(Clone)"));
                }
                PowerSlider.SetActive(false);
                Timer.SetActive(false);
                PausedButton.SetActive(false);
                Scoreboard.SetActive(false);
                BallsChangedPanle.SetActive(false);
                B_Changedbtn.SetActive(false);
                PinDropMSg.SetActive(false);
				AllPinsSetUi.SetActive(false);
                Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
                if (isover == true)
                {
                    StartCoroutine(WaitForGameOver());
                    isover = false;
                }
            }
            
        }
    }
    /// <summary>
    /// Shows the time-up message for one second, then instantiates the game-over object.
    /// </summary>
    IEnumerator WaitForGameOver()
    {
        yield return new WaitForSeconds(0f);
        TimeUpsMsg.SetActive(true);
        yield return new WaitForSeconds(1f);
        TimeUpsMsg.SetActive(false);
		UnityEngine.Object.Instantiate(gameroverobject);
    }
	public IEnumerator BlinkText()
	{

		// Starts from the current colour, red when called from Update, so only the alpha toggles.
		// The label blinks once a second until isBlinking is cleared.
		Color textColour = timerLabel.color;

		while (isBlinking)
		{
			//Set the text alpha to 0
			textColour.a = 0;
			timerLabel.color = textColour;

			//Wait .5 sec
			yield return new WaitForSeconds(0.5F);

			//Set the text alpha to 1
			textColour.a = 1;
			timerLabel.color = textColour;
			//wait .5 sec
			yield return new WaitForSeconds(0.5F);

		}
	}
/// <summary>
/// Zeros the roll keys 0 to 20, the total keys 0 to 9 and the AIScore keys 0 to 6, then sets the
/// frame and round counters back to 1.
/// </summary>
void ResetPrefValue()
    {
        for (int i = 0; i < 21; i++)
        {
            PlayerPrefs.SetInt("ScoreGetd" + i, 0);
            PlayerPrefs.SetInt("StrikeIndication" + i, 0);
            PlayerPrefs.SetInt("SpareIndication" + i, 0);
        }
        for (int j = 0; j < 10; j++)
        {
            PlayerPrefs.SetInt("TotalScore" + j, 0);
            PlayerPrefs.SetInt("TotalSave" + j, 0);
        }
        PlayerPrefs.SetInt("LBoard_score", 0);
        PlayerPrefs.SetInt("PinCount", 0);
        PlayerPrefs.SetInt("FrameCounter", 1);
        PlayerPrefs.SetInt("RoundCounter", 1);
        for (int k = 0; k < 7; k++)
        {
            PlayerPrefs.SetInt("AIScore" + k, 0);
        }
    }
}
