/*
 * Drives the practice-mode power slider and ball-change panel. On enable it sizes and skins the
 * slider from the saved power unlock level. After 1.1 seconds it shows the slider and the
 * ball-change button and caches the ball clone's position. BallChange toggles the panel and sets
 * the ball's BallSwipe flag so swiping is blocked while the panel is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class P_GUIManager : MonoBehaviour {

	public Slider PowerSlider;
	float index;
	GameObject ball;	
	Vector3 BallPos;
	public GameObject powerSlider;
	int Count;
	int RoundCount;
	Vector3 pos;

    public GameObject ballChangePanel;
    public Button ballChangeButton;
    float Powerindex;
    public GameObject[] FillAreaObj;
    public GameObject Pow_slider;
    public RectTransform[] SliderRect;
    public GameObject sliderBackGround;
    public Sprite[] SliderBgSprite;

    //soundManager
    public GameObject SoundManager;
    void OnEnable(){

        // PowerSliderChange runs first, so the PowerSliderValue it saves comes from the slider's
        // value before PowerSliderBarStatus resets it to the unlocked maximum.
        PowerSliderChange();
        PowerSliderBarStatus();
		StartCoroutine(ResetBallPos());
		RoundCount=PlayerPrefs.GetInt("RoundCounter");
		Count=1;
    }
	
	/// <summary>
	/// The ball is looked up by its clone name only after the delay, and the button and slider stay
	/// as they were until then.
	/// </summary>
	IEnumerator ResetBallPos(){
		yield return new WaitForSeconds(1.1f);
		ball=GameObject.Find("BowlingBall(Clone)");
		ballChangeButton.gameObject.SetActive(true);
		powerSlider.SetActive(true);
		BallPos=ball.transform.position;
	}
	
	void Update () {
	}
	
	public void BallChange() {
        SoundManager.GetComponent<SoundManager>().buttonClick();

        // The panel stays activeSelf while its out animation plays, so a press within those 0.51
        // seconds takes this closing branch again.
        if (ballChangePanel.activeSelf)
        {
            ballChangeButton.GetComponent<Animator>().Play("BallChangeButtonOut"); 
            StartCoroutine(PanelOut());
            GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe = true;
        }
        else if (!ballChangePanel.activeSelf)
        {
            ballChangeButton.GetComponent<Animator>().Play("BallChangeButtonIn");
            ballChangePanel.SetActive(true);
            GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe =false;
        }
    }

    IEnumerator PanelOut()
    {
        yield return new  WaitForSeconds(0f);
        ballChangePanel.GetComponent<Animator>().Play("IngameBallChangeOut");
        yield return new WaitForSeconds(0.51f);
        ballChangePanel.SetActive(false);
    }

    //**************************SliderBarStatus**********************************
    public void PowerSliderChange() {
        int unlock=PlayerPrefs.GetInt("UnlockPower");
        // GetInt returns 0 when the key was never saved, which falls to case 0 with the same 0.6
        // cap as level 1; any other value leaves maxValue unchanged.
        switch (unlock) {
            case 1:
                PowerSlider.maxValue = 0.6f;
            break;
            case 2:
                PowerSlider.maxValue = 0.8f;
            break;
            case 3:
                PowerSlider.maxValue = 1f;
            break;
            case 0:
                PowerSlider.maxValue = 0.6f;
                break;
        }
        // The value is scaled by ten and the int cast truncates it, so a slider at 0.8 saves 8 and
        // one at 0.75 saves 7.
        Powerindex = PowerSlider.value * 10;
        PlayerPrefs.SetInt("PowerSliderValue", (int)Powerindex);
    }

    void PowerSliderBarStatus() {
        int unlock=PlayerPrefs.GetInt("UnlockPower");
        // Levels 0 and 1 share index 0 of the sprite, fill and rect arrays, level 2 uses index 1
        // and level 3 uses index 2. The value is set to the cap PowerSliderChange gives that
        // level, and fill objects turned on earlier are not turned off here.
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
            case 0:
                sliderBackGround.GetComponent<Image>().sprite = SliderBgSprite[0];
                PowerSlider.value = 0.6f;
                FillAreaObj[0].SetActive(true);
                Pow_slider.GetComponent<Slider>().fillRect = SliderRect[0];
                break;
        }    
    }
}
