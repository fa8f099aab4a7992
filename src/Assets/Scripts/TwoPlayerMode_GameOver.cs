/*
 * Shows the final match result. Start reads both scores from PlayerPrefs and picks the result
 * text: fixed player labels in the "2_PlayerMode" scene, otherwise the stored player and AI names.
 * Restart clears the stored per-frame and total keys and reloads the current scene after a short
 * button highlight. Quit shows one of three ad objects at random and loads the menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TwoPlayerMode_GameOver : MonoBehaviour {

   //Decides who is the Winner Or Loser/Draw
    public Text playerOneScore, playerSecondScore,Result;
    /// <summary>
    /// Player one's score comes from LBoard_score and the second player's from AILBoard_score.
    /// </summary>
    private int ScoreOfOne, ScoreOfSecond;
    public GameObject TwoPlayerTurnMessage;
    public Text PlayerOneName, AIPlayerName;
    public GameObject[] Ads;
    public GameObject RestartBtn, QuiBtn;
    public Material BtnHigh;
	public GameObject SoundManager;
	 
    void Start()
    {
        ScoreOfOne =  PlayerPrefs.GetInt("LBoard_score");
        ScoreOfSecond =  PlayerPrefs.GetInt("AILBoard_score");

        //showing score
        playerOneScore.text = string.Empty + ScoreOfOne;
        playerSecondScore.text =  string.Empty + ScoreOfSecond;
        // Both branches compare strictly, so equal scores always read as a draw.
        if(Application.loadedLevelName == "2_PlayerMode")
        {
        //Result text shown
            if(ScoreOfOne > ScoreOfSecond)
                Result.text = " Player 1 Won ";
            else if(ScoreOfOne == ScoreOfSecond)
                Result.text = "Game Draw ";
            else
                Result.text = " Player 2 Won";
        }
        else//if singlePlayerMode is on
        {
            // Name labels are only filled in the single-player branch.
            PlayerOneName.text = " " + PlayerPrefs.GetString("PlayerName");
            AIPlayerName.text = " " + PlayerPrefs.GetString("AIPlayerNamess");
            //Result text shown
            if(ScoreOfOne > ScoreOfSecond)
                Result.text = " " + PlayerPrefs.GetString("PlayerName") + " Won the Match ";
            else if(ScoreOfOne == ScoreOfSecond)
                Result.text = " Game Draw  ";
            else
                Result.text = " " + PlayerPrefs.GetString("AIPlayerNamess") + " Won the Match ";
        }

    }
    void Update()
    {

    }
     public void OnClickRestart()
    {
		SoundManager.GetComponent<SoundManager>().buttonClick();
        // Prefs are cleared before the delay, so the reloaded scene reads zeroed counters.
        ResetPrefValue(); 
        RestartBtn.animation.Play("btnClikAnim");
        RestartBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(WaitForRestart());
    }
    IEnumerator WaitForRestart()
    {
        yield return new WaitForSeconds(0.3f);
        RestartBtn.GetComponent<Image>().material = null;
        Application.LoadLevel(Application.loadedLevelName);
        TwoPlayerTurnMessage.SetActive(true);
        gameObject.SetActive(false);
    }
    public void OnClickQuit()
    {
		SoundManager.GetComponent<SoundManager>().buttonClick();
        QuiBtn.animation.Play("btnClikAnim");
        QuiBtn.GetComponent<Image>().material = BtnHigh;
        StartCoroutine(WaitForQuit());
    }
        IEnumerator WaitForQuit()
    {
        yield return new WaitForSeconds(0.3f);
        QuiBtn.GetComponent<Image>().material = null;
        // The integer overload excludes its upper bound, so index is 0, 1 or 2 and Ads needs at
        // least three entries.
        int index = Random.Range(0,3);
        // SendMessage calls ShowInter on any component of the chosen object that defines it.
        Ads[index].SendMessage("ShowInter");
        Application.LoadLevel("Menu_Scene");
    }
    void ResetPrefValue()
    {
        // Per-frame keys are cleared for indices 0 to 20 and totals for 0 to 9, for both the
        // player and the "AI" prefixes.
        for(int i=0; i<21; i++)
        {
            PlayerPrefs.SetInt("ScoreGetd"+i, 0);
            PlayerPrefs.SetInt("StrikeIndication" + i, 0);
            PlayerPrefs.SetInt("SpareIndication" + i, 0);
            PlayerPrefs.SetInt("AIScoreGetd"+i, 0);
            PlayerPrefs.SetInt("AIStrikeIndication" + i, 0);
            PlayerPrefs.SetInt("AISpareIndication" + i, 0);
        }
        for(int j=0; j<10;j++)
        {
            PlayerPrefs.SetInt("TotalScore"+ j, 0);
            PlayerPrefs.SetInt("TotalSave"+ j, 0);
            PlayerPrefs.SetInt("AITotalScore"+ j, 0);
            PlayerPrefs.SetInt("AITotalSave"+ j, 0);
        }
        PlayerPrefs.SetInt("AILBoard_score", 0);
        PlayerPrefs.SetInt("LBoard_score", 0);
        PlayerPrefs.SetInt("PinCount",0);
        PlayerPrefs.SetInt("RoundCounter", 0);
        
         
        
    }
}
