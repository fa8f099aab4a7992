/*
 * Shows a between-turns panel with the current player's round within the frame (1 or 2), frame and
 * score, or skips it in the middle of a frame. OnEnable seeds every counter to 1 when RoundCounter
 * is zero or unset, then picks the player by PlayerTurn parity. The panel stays until a left mouse
 * press, which moves the camera, re-enables TwoPlayerManager, plays the start sound and hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class Twoplayer_TurnMessage : MonoBehaviour {
    public Text RoundCount,FrameCount,PlayerScore,PlayerTurn;
    private int RC,FC,PS;
    public GameObject mainCam, gameMgr,TwoPlayersound;
	// Use this for initialization
	void Start () {}
    void OnEnable()
    {
        RC = PlayerPrefs.GetInt("RoundCounter");
        // A zero or missing RoundCounter marks a new game, so all counters start at 1 and player 1
        // bowls first.
        if(RC <= 0)
        {
            PlayerPrefs.SetInt("PlayerTurn", 1);
            PlayerPrefs.SetInt("RoundCounter", 1);
            PlayerPrefs.SetInt("AIRoundCounter", 1);
            PlayerPrefs.SetInt("FrameCounter", 1);
            PlayerPrefs.SetInt("AIFrameCounter", 1);
        }
        int playerTurn = PlayerPrefs.GetInt("PlayerTurn");
        if(playerTurn % 2 == 0)
        {
            int temp = PlayerPrefs.GetInt("AIRoundCounter");
            // An odd counter means a new frame is due, so the panel shows; an even counter is
            // mid-frame, so play resumes at once with no panel or sound.
            if(temp % 2 != 0)
            {
                 playerTwoTurn();
            }
            else 
            {
                  mainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
                  gameMgr.GetComponent<TwoPlayerManager>().enabled = true;
                  gameObject.SetActive(false);
            }  
        }
        else
        {
            int temp = PlayerPrefs.GetInt("RoundCounter");
            if(temp % 2 != 0)
            {
                 playerOneTurn();
            }
            else 
            {
                  mainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
                  gameMgr.GetComponent<TwoPlayerManager>().enabled = true;
                  gameObject.SetActive(false);
            }
              
        }
    }
	// Update is called once per frame
	void Update () {
      if(Input.GetMouseButtonDown(0))
      {
            //Move to starting postion
            mainCam.transform.position = new Vector3(-60.76f,0.96f,-6.96f);
            gameMgr.GetComponent<TwoPlayerManager>().enabled = true;
		
            TwoPlayersound.GetComponent<TwoPlayerSound>().startgamesound();
            gameObject.SetActive(false);
      }
	}
    void playerOneTurn()
    {
        RC = PlayerPrefs.GetInt("RoundCounter");
        FC = PlayerPrefs.GetInt("FrameCounter");
        PS = PlayerPrefs.GetInt("LBoard_score"); 
        // Frame display is capped at 10, and the round counter is reduced to 1 or 2 by parity,
        // e.g. 7 shows as 1 and 8 as 2.
        if(FC > 10)
            FC = 10 ;
        if(RC % 2 == 0)
            RC = 2;
        else
            RC = 1;

        RoundCount.text = " ROUND    :   " + RC;
        FrameCount.text =  " FRAME    :   "  + FC;
        PlayerScore.text = " SCORE    :   " + PS;
        PlayerTurn.text = " PLAYER 1   ";
    }
     void playerTwoTurn()
    {
        // Same display, fed from the AI-prefixed keys.
        RC = PlayerPrefs.GetInt("AIRoundCounter");
        FC = PlayerPrefs.GetInt("AIFrameCounter");
        PS = PlayerPrefs.GetInt("AILBoard_score"); 
        if(FC > 10)
            FC = 10 ;
        if(RC % 2 == 0)
            RC = 2;
        else
            RC = 1;

        RoundCount.text = " ROUND    :   " + RC;
        FrameCount.text =  " FRAME    :   "  + FC;
        PlayerScore.text = " SCORE    :   " + PS;
        PlayerTurn.text = " PLAYER 2   ";
    }
}
