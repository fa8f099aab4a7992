/*
 * Runs the in-game power slider and the ball change panel. On enable it caps the slider by the
 * UnlockPower level and stores the slider's current reading as PowerSliderValue for BallSwipe. It
 * then sets the slider to its cap with the matching background and fill, and a second later finds
 * the spawned ball and shows the throw controls. BallChange opens or closes the panel and pauses
 * or resumes the ball's throw input to match.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;



public class GUIManager : MonoBehaviour {

	public Slider PowerSlider;
	private GameObject ball;
	private Vector3 BallPos;
	public GameObject powerSlider;
	private int Count;
	
	private int RoundCount;

	public GameObject ballChangePanel;

	public Button ballChangeButton;
	

	private Vector3 pos;


	private float Powerindex=0;
	public GameObject[] FillAreaObj;
	public GameObject Pow_slider;
	public RectTransform[] SliderRect;

	public GameObject sliderBackGround;
	public Sprite[] SliderBgSprite;
		
	public GameObject[] ballRistrictColider;

	public GameObject MainCamera;

	public GameObject SoundManager;

	
	
	void OnEnable()
	{
		// PowerSliderChange runs first, so the stored value reflects the slider before
		// PowerSliderBarStatus moves it to the cap.
		PowerSliderChange();

		PowerSliderBarStatus();
		StartCoroutine(ResetBallPos());
		RoundCount=PlayerPrefs.GetInt("RoundCounter");
		Count=1;
	}

	/// <summary>
	/// Needs an active object named BowlingBall(Clone) to exist after the one-second wait.
	/// </summary>
	IEnumerator ResetBallPos()
	{
		yield return new WaitForSeconds(1.0f);
		ball=GameObject.Find("BowlingBall(Clone)");
		ballChangeButton.gameObject.SetActive(true);
		powerSlider.SetActive(true);
		BallPos=ball.transform.position;

	}

	// Update is called once per frame
	void Update () {

	}

	public void PowerSliderChange() //Slider Power Selection
	{
		int unlockPower=PlayerPrefs.GetInt("UnlockPower");
		switch(unlockPower)
		{
		case 1:
					PowerSlider.maxValue=0.6f;
			break;
		case 2:
					PowerSlider.maxValue=0.8f;
			break;
		case 3:
					PowerSlider.maxValue=1f;
			break;
		}
		// Example: UnlockPower 2 caps at 0.8; a slider at 0.75 stores (int)7.5 = 7. Other
		// UnlockPower values keep the existing maximum.
		Powerindex=PowerSlider.value*10;

		PlayerPrefs.SetInt("PowerSliderValue",(int)Powerindex);

	}

	/// <summary>
	/// Index 0, 1 or 2 of the sprite, fill object and fill rect arrays follows UnlockPower 1 to 3;
	/// any other value changes nothing.
	/// </summary>
	void PowerSliderBarStatus()
	{
				int unlockPower = PlayerPrefs.GetInt ("UnlockPower");
				switch (unlockPower) {
				case 1:
						sliderBackGround.GetComponent<Image> ().sprite = SliderBgSprite [0];
						PowerSlider.value = 0.6f;
						FillAreaObj [0].SetActive (true);
						Pow_slider.GetComponent<Slider> ().fillRect = SliderRect [0];
						break;
				case 2:
						sliderBackGround.GetComponent<Image> ().sprite = SliderBgSprite [1];
						PowerSlider.value = 0.8f;
						FillAreaObj [1].SetActive (true);
						Pow_slider.GetComponent<Slider> ().fillRect = SliderRect [1];
						break;
				case 3:
						sliderBackGround.GetComponent<Image> ().sprite = SliderBgSprite [2];
						PowerSlider.value = 1f;
						FillAreaObj [2].SetActive (true);
						Pow_slider.GetComponent<Slider> ().fillRect = SliderRect [2];
						break;
				}


	}


	/// <summary>
	/// Both branches reach the ball's BallSwipe through GameObject.Find, so the ball clone must
	/// exist.
	/// </summary>
	public void BallChange() //Used to change Ball type
	{
		this.SoundManager.GetComponent<SoundManager> ().buttonClick ();
		if (ballChangePanel.activeSelf) {
			ballChangeButton.GetComponent<Animator>().Play ("BallChangeButtonOut");
			StartCoroutine (PanelOut());
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe=true;
		}
		 else if(!ballChangePanel.activeSelf)
		{
			ballChangeButton.GetComponent<Animator>().Play ("BallChangeButtonIn");
			ballChangePanel.SetActive(true);
			GameObject.Find("BowlingBall(Clone)").GetComponent<BallSwipe>().isBallReadyswipe=false;
		} 
	}

	/// <summary>
	/// The panel is deactivated only after 0.51 s, leaving its out animation time to play.
	/// </summary>
	IEnumerator PanelOut()
	{
		yield return new WaitForSeconds(0.0f);
		ballChangePanel.GetComponent<Animator>().Play ("IngameBallChangeOut");
		yield return new WaitForSeconds(0.51f);
		ballChangePanel.SetActive(false);		
	}
	

}
