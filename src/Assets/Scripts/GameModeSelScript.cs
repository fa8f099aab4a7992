/*
 * Drives the game-mode menu. Each button handler plays a click animation and sound, swaps in the
 * highlight material, and starts a short coroutine that instantiates the next panel prefab and
 * destroys this menu. Practice and two-player set GameIndex to 1 and 2 and clear saved player and
 * AI match state through ResetPrefValue before the room-selection panel appears. Challenge opens
 * its own panel, and tutorial loads the Tutorial scene behind a loading overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Analytics;

public class GameModeSelScript : MonoBehaviour
{
	public GameObject mainMenu, challangMode, challengeBtn, backBtn, GameMPanel, practiceBtn, PracticeMode;
	public Image back, practice, challenge, twoplayer, TutorialBtn;
    public Material BtnHigh;
	private int buttoncount = 0;
	public GameObject load;
	public GameObject RoomSelectionObject;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(animatorOff());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void backClick()
    {
        back.material = BtnHigh;
        backBtn.animation.Play("BackbtnAnim");
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        StartCoroutine(backgamemode());
    }

    IEnumerator backgamemode()
    {
        // The delay lets the back animation play before the main menu replaces this object.
        yield return new WaitForSeconds(0.3f);
        Instantiate(mainMenu);
        Destroy(this.gameObject);
    }

    public void chalangeClick(int index)
    {
        challengeBtn.animation.Play("btnClikAnim");
        buttoncount = index;
        challenge.material = BtnHigh;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        StartCoroutine(challengegamemode());
    }
    public void practiceClick(int index)
    {
        PlayerPrefs.SetInt("GameIndex",1);
		practiceBtn.animation.Play("btnClikAnim");
        buttoncount = index;
        practice.material = BtnHigh;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        StartCoroutine(practicegamemode());
    }

	public void TutorialClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		TutorialBtn.animation.Play("btnClikAnim");
		TutorialBtn.material = BtnHigh;
		StartCoroutine(WaitForTutorial());
	}



	IEnumerator WaitForTutorial()
	{
		yield return new WaitForSeconds(0.3f);
		load.SetActive(true);
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Tutorial");
	}

    IEnumerator practicegamemode()
    {
        yield return new WaitForSeconds(0.3f);
		Instantiate(RoomSelectionObject);
        // Unity defers Destroy to the end of the frame, so ResetPrefValue on the next line still
        // runs.
        Destroy(this.gameObject);
		ResetPrefValue();

    }

	/// <summary>
	/// Clears both player and AI-prefixed keys: indices 0 to 20 of the score, strike and spare
	/// keys, 0 to 9 of the total and save keys, and AIScore0 to AIScore6. FrameCounter and
	/// RoundCounter restart at 1.
	/// </summary>
	void ResetPrefValue()
	{
		for(int i = 0 ; i < 21; i ++)
		{
			PlayerPrefs.SetInt("ScoreGetd"+i,0);
			PlayerPrefs.SetInt("StrikeIndication"+i,0);
			PlayerPrefs.SetInt("SpareIndication"+i,0);
			
			PlayerPrefs.SetInt("AIScoreGetd"+i,0);
			PlayerPrefs.SetInt("AIStrikeIndication"+i,0);
			PlayerPrefs.SetInt("AISpareIndication"+i,0);
		}
		for(int i = 0 ; i < 10; i ++)
		{
			PlayerPrefs.SetInt("TotalScore"+i,0);
			PlayerPrefs.SetInt("TotalSave"+i,0);
			PlayerPrefs.SetInt("AITotalScore"+i,0);
			PlayerPrefs.SetInt("AITotalSave"+i,0);
		}
		
		PlayerPrefs.SetInt("AILBoard_score",0);
		PlayerPrefs.SetInt("LBoard_score",0);
		PlayerPrefs.SetInt("PinCount",0);
		PlayerPrefs.SetInt("FrameCounter",1);
		PlayerPrefs.SetInt("RoundCounter",1);
		for(int i = 0; i < 7 ; i++)
		{
			PlayerPrefs.SetInt("AIScore"+i,0);
		}

	}

    IEnumerator challengegamemode()
    {
        yield return new WaitForSeconds(0.2f);
        Instantiate(challangMode);
        Destroy(this.gameObject);
    }

    public void twoPlayerClick()
    {
        PlayerPrefs.SetInt("GameIndex",2);
        // The button is looked up by the name "twooPlayer" at click time, not through the
        // twoplayer field; without an object of that name Find returns null and the call throws.
        GameObject.Find("twooPlayer").GetComponent<Animation>().animation.Play("btnClikAnim");
        GameObject.Find("twooPlayer").GetComponent<Image>().material = BtnHigh;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		// Unlike practice, the reset runs at once on click, before the delay.
		ResetPrefValue();
        StartCoroutine(WaitForTwoPlayerMode());
    }

    IEnumerator WaitForTwoPlayerMode()
    {
        yield return new WaitForSeconds(0.3f);
		Instantiate(RoomSelectionObject);
        Destroy(this.gameObject);
    }

    IEnumerator animatorOff()
    {
        // After one second the panel's Animator is disabled, leaving the panel at the pose the
        // animation reached.
        yield return new WaitForSeconds(1.0f);
        GameMPanel.GetComponent<Animator>().enabled = false;
    }
}
