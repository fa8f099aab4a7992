/*
 * Ends each practice throw. Update polls the live ball's BallSwipe.isGutterTouch for a gutter
 * ball, and OnTriggerEnter reacts to a ball-tagged collider entering this trigger. Both paths
 * disable P_GameManager and P_GUIManager and start timed coroutines that show a gutter, strike,
 * spare or pin-count message and then the score panel. The strike and spare tests read
 * RoundCounter, PinCount and ScoreGetd from PlayerPrefs. Each score step clears PinCount and
 * isplanEnter for the next throw.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class P_SliderActivity : MonoBehaviour {
	
	int roundNo;
    public GameObject Score_Panel;
    public GameObject SpareObj;
    public GameObject StrikeObj;
    public Text pintext;
    public Text PinCountNumber;
    public GameObject pinPanale;
    public GameObject IngameGutterMsg;
	bool GT;
	/// <summary>
	/// True while a throw is being handled. Update only starts the gutter sequence while it is
	/// false, so one gutter touch runs once and a ball already handled by the trigger is not
	/// handled again.
	/// </summary>
	bool isplanEnter;
    public GameObject MainCam;
    
    //soundManager
    public GameObject sound;
	void Start () {
		
	}

    public GameObject PracticeManager;
    public GameObject SoundManager;
	
	void Update () {

        bool Gutterisontouch = false;
        if(GameObject.Find("BowlingBall(Clone)")!=null)
        Gutterisontouch = GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isGutterTouch;
        if (Gutterisontouch && !isplanEnter) {
            isplanEnter = true;
            Destroy(GameObject.Find("BowlingBall(Clone)"), 0.1f);
            sound.GetComponent<SoundManager>().GutterClickSound();
            MainCam.GetComponent<SmoothFollowCSharp>().enabled = false;
            // Disabling the managers pauses throw setup. Re-enabling P_GameManager later runs its
            // OnEnable, which sets up the next throw.
            PracticeManager.GetComponent<P_GameManager>().enabled= false;
            PracticeManager.GetComponent<P_GUIManager>().enabled = false;
            // Timeline from the gutter touch: the message appears at 0.1 s, the score panel at 1.3
            // s, and the message canvas is removed at 1.7 s.
            StartCoroutine(WaitForInGameGutterMessage());
            StartCoroutine(WaitforMessageFalse());
            StartCoroutine(WaitForScoreOnGutter());
		}
	}

    IEnumerator WaitForInGameGutterMessage()
    {
        yield return new WaitForSeconds(0.1f);
        // isOnGutter keeps a second gutter message from spawning until WaitforMessageFalse clears
        // it.
        if (!isOnGutter)
        {
            Instantiate(IngameGutterMsg);
            isOnGutter = true;
        }
        Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));

    }
    IEnumerator WaitforMessageFalse()
    {
        yield return new WaitForSeconds(1.7f);
        Destroy(GameObject.Find("gutterCanvas(Clone)"));
        isOnGutter = false;
    }


    IEnumerator WaitForScoreOnGutter()
    {
        yield return new WaitForSeconds(1.3f);

        Score_Panel.SetActive(true);
        PlayerPrefs.SetInt("PinCount", 0);
        int RoundCount = PlayerPrefs.GetInt("RoundCounter");
        isplanEnter = false;

        // Odd rounds hide the panel's background and first two children, and even rounds show
        // them. Unlike WaitForScore, there is no cut-off at round 20.
        if (RoundCount % 2 != 0)
        {
            Score_Panel.GetComponent<Image>().enabled = false;
            Score_Panel.transform.GetChild(0).gameObject.SetActive(false);
            Score_Panel.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {

            Score_Panel.GetComponent<Image>().enabled = true;
            Score_Panel.transform.GetChild(0).gameObject.SetActive(true);
            Score_Panel.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    bool isOnGutter;
    public GameObject PasueButton;
    void OnTriggerEnter(Collider other)
    {
        bool Gutterisontouch = false;
        if (GameObject.Find("BowlingBall(Clone)"))
        Gutterisontouch = GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isGutterTouch;
        // Gutter balls are skipped here because Update handles them.
        if (other.gameObject.tag == "ball" && !Gutterisontouch)
        {
            PasueButton.GetComponent<Button>().interactable = false;
            isplanEnter = true;
            Destroy(other.transform.gameObject, 3);
            StartCoroutine(WaitForScore());
            StartCoroutine(WaitForSpareStrikeIndiaction());
            PracticeManager.GetComponent<P_GameManager>().enabled = false;
            PracticeManager.GetComponent<P_GUIManager>().enabled = false;

        }
    }

    /// <summary>
    /// Three seconds after the ball enters, PinCount picks the message. Strike: 10 or more on an
    /// odd round, or after a previous round that scored 10 or more. Spare: an even round after a
    /// previous score under 10, where PinCount covers the rest, e.g. previous 7 and PinCount 3.
    /// Otherwise 1 to 9 pins show the count panel, e.g. previous 7 and PinCount 2 shows 2 PINS.
    /// Zero shows nothing.
    /// </summary>
    IEnumerator WaitForSpareStrikeIndiaction()
    {
        yield return new WaitForSeconds(3f);

        int RoundCount = PlayerPrefs.GetInt("RoundCounter");
        int PinCount = PlayerPrefs.GetInt("PinCount");
        Destroy(GameObject.Find("_TouchManagerUgui(Clone)"));
        if ((RoundCount % 2 != 0 || PlayerPrefs.GetInt("ScoreGetd" + (RoundCount - 1)) > 9) && PinCount > 9) {
            StartCoroutine(WaitForStrikeMessage());
            StartCoroutine(WaitForMsgFalse());
        }
        if (RoundCount % 2 == 0 && PlayerPrefs.GetInt("ScoreGetd" + (RoundCount - 1)) < 10)
        {
            if (PinCount >= 10 - PlayerPrefs.GetInt("ScoreGetd" + (RoundCount - 1)))
            {
                StartCoroutine(WaitForSpareMessage());
                StartCoroutine(WaitForMsgFalse());
            }
            else if(PinCount<10 && PinCount>0)
            {
                pinCountMsg();
            }
        }
        else if (PinCount < 10 && PinCount > 0)
        {
            pinCountMsg();
        }

    }

    IEnumerator WaitForSpareMessage()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(SpareObj);
        SoundManager.GetComponent<SoundManager>().ClapingSound();
    }
    IEnumerator WaitForStrikeMessage()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(StrikeObj);
        SoundManager.GetComponent<SoundManager>().StrikeSound();
    }
    void pinCountMsg()
    {
        int PinCount = PlayerPrefs.GetInt("PinCount");
        SoundManager.GetComponent<SoundManager>().AlertTone();
        pinPanale.SetActive(true);
        // Only counts 1 to 9 reach here, so 1 shows PIN and the rest show PINS.
        if (PinCount < 2)
            pintext.text = "PIN";
        else
            pintext.text = "PINS";
        PinCountNumber.text = string.Empty+PinCount;
        StartCoroutine(WaitForPinMsgfalse());
    }


    /// <summary>
    /// Removes whichever strike or spare canvas was spawned.
    /// </summary>
    IEnumerator WaitForMsgFalse()
    {
        yield return new WaitForSeconds(1.9f);
        Destroy(GameObject.Find("SpareCanvas(Clone)"));
        Destroy(GameObject.Find("StrikeCanvas(Clone)"));
    }
    IEnumerator WaitForPinMsgfalse()
    {
        yield return new WaitForSeconds(1.5f);
        pinPanale.SetActive(false);
    }
    /// <summary>
    /// Vector3.Lerp clamps its factor to 1, so a factor of 60 moves the camera straight to the
    /// target.
    /// </summary>
    IEnumerator waitForCamReset()
    {
        yield return new WaitForSeconds(3f);
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-60.770f, 0.9370261f, -6.970f), 60f);
    }

    /// <summary>
    /// Runs 4.7 s after the ball enters, after the 3 s message step. Odd rounds below 20 hide the
    /// panel parts, while odd rounds from 21 show them like even ones.
    /// </summary>
    IEnumerator WaitForScore()
    {
        yield return new WaitForSeconds(4.7f);

        Score_Panel.SetActive(true);
        PlayerPrefs.SetInt("PinCount", 0);
        int RoundCount = PlayerPrefs.GetInt("RoundCounter");
        isplanEnter = false;

        if (RoundCount % 2 != 0 && RoundCount < 20)
        {
            Score_Panel.GetComponent<Image>().enabled = false;
            Score_Panel.transform.GetChild(0).gameObject.SetActive(false);
            Score_Panel.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {

            Score_Panel.GetComponent<Image>().enabled = true;
            Score_Panel.transform.GetChild(0).gameObject.SetActive(true);
            Score_Panel.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    
}
