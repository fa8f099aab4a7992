/*
 * Drives the speed-mode power slider and ball-change panel. On enable it waits 0.7 seconds, then
 * shows the slider, sizes and skins it from the saved power unlock level, and shows the
 * ball-change button. BallChange opens or closes the panel. Opening it pauses the Timecount timer
 * and blocks ball swipes, and closing it resumes both.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpeedGUIManager : MonoBehaviour {
	
    public Speed_GameManager gm;
    public Slider PowerSlider;
	float index;
	GameObject ball;	
	Vector3 BallPos;
	public GameObject powerSlider;
	int Count;
	int RoundCount;
	
    //**********************Change Ball*********************
	public GameObject ballChangePanel;
    public Button ballChangeButton;
    float Powerindex;
    
    //--------Change bar status-------------------
    public GameObject[] FillAreaObj;
    public GameObject Pow_slider;
    public RectTransform[] SliderRect;
    public GameObject sliderBackGround;
    public Sprite[] SliderBgSprite;
	

    //soundManager
    public GameObject SoundManager;
    public GameObject TimeScript;
    void OnEnable(){
		StartCoroutine(ResetBallPos());
		RoundCount=PlayerPrefs.GetInt("RoundCounter");
		Count=1;
    }
	
	IEnumerator ResetBallPos(){
		yield return new WaitForSeconds(0.7f);
        powerSlider.SetActive(true);
        // The slider is activated before it is sized. PowerSliderChange again reads the value
        // before PowerSliderBarStatus overwrites it with the level's cap.
        PowerSliderChange();
        PowerSliderBarStatus();
        ballChangeButton.gameObject.SetActive(true);
	}
	
	void Update () {
	}
    //**************************SliderBarStatus**********************************
    public void PowerSliderChange()
    {
        int unlock = PlayerPrefs.GetInt("UnlockPower");
        switch (unlock)
        {
            case 1:
                PowerSlider.maxValue = 0.6f;
                break;
            case 2:
                PowerSlider.maxValue = 0.8f;
                break;
            case 3:
                PowerSlider.maxValue = 1f;
                break;
        }
        // The value is scaled by ten and truncated, so a value of 1 saves 10 and 0.55 saves 5.
        Powerindex = PowerSlider.value * 10;
        PlayerPrefs.SetInt("PowerSliderValue", (int)Powerindex);
    }

    void PowerSliderBarStatus()
    {

        int unlock = PlayerPrefs.GetInt("UnlockPower");
        // Only levels 1 to 3 pick the sprite, fill object and rect at index level minus one and
        // set the value to that level's cap. Level 0 changes nothing.
        switch (unlock)
        {
            case 1:
                sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[0];
                PowerSlider.value = 0.6f;
                FillAreaObj[0].SetActive(true);
                Pow_slider.GetComponent<Slider>().fillRect = SliderRect[0];
                break;
            case 2:
                sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[1];
                PowerSlider.value = 0.8f;
                FillAreaObj[1].SetActive(true);
                Pow_slider.GetComponent<Slider>().fillRect = SliderRect[1];
                break;
            case 3:
                sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[2];
                PowerSlider.value = 1f;
                FillAreaObj[2].SetActive(true);
                Pow_slider.GetComponent<Slider>().fillRect = SliderRect[2];
                break;

        }
    }
    public void BallChange() {
        SoundManager.GetComponent<SoundManager>().buttonClick();
        if (ballChangePanel.activeSelf)
        {
            ballChangeButton.GetComponent<Animator>().Play("BallChangeButtonOut");
            // ispause is cleared before the 0.51-second panel fade starts, so the timer resumes as
            // soon as the button is pressed.
            TimeScript.GetComponent<Timecount>().ispause = false;
            StartCoroutine(PanelOut());
            GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = true;
        }
        else if (!ballChangePanel.activeSelf)
        {
            ballChangeButton.GetComponent<Animator>().Play("BallChangeButtonIn");
            // The timer pause and the swipe block are set together, so both hold for as long as
            // the panel is open.
            TimeScript.GetComponent<Timecount>().ispause = true;
            ballChangePanel.SetActive(true);
            GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = false;
        }
    }

    IEnumerator PanelOut()
    {
        // After a zero wait the out animation plays, and the panel is deactivated 0.51 seconds
        // later, which leaves time for that animation.
        yield return new WaitForSeconds(0f);
        ballChangePanel.GetComponent<Animator>().Play("IngameBallChangeOut");
        yield return new WaitForSeconds(0.51f);
        ballChangePanel.SetActive(false);
    }
}
