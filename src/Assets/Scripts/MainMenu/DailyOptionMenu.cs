/*
 * Runs the daily bonus screen: a 24-hour countdown, a five-day reward cycle and the
 * daily-collection achievements. On Awake, ResetTimer uses the time saved at the last collect or
 * quit to work out how much of the countdown is left, and resets the streak if a full day has
 * passed. The labels and highlighted day image then come from PlayerPrefs. Collecting saves the
 * current time and 86400 seconds, moves to the next day, adds coins and may unlock an achievement.
 * Update counts down and reopens collecting at zero, and OnApplicationQuit stores the remaining
 * seconds for the next ResetTimer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class DailyOptionMenu : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject backBtn;
	public Material btnHighLt;

	public Text hoursLabel, minLabel, secLabel;		
	public float time;
	DateTime currentDate;
	DateTime oldDate;
	
	public Button collectBtn;
	public GameObject timermsg;
	public Text CoinsCount;
	public int daycounts;
	public Text daycount;
	public Text coinsdisplay;
	int clickcheck;
	int BonusReceivedcheck;
	int coins;
	int coindisplay;
	public Image[] coinsImage;
	int daysss;
	public Text achievementText;
	public GameObject dailybonus;
	public GameObject menu;
	public GameObject DailyAnim;
	public GameObject CoinCollectionAnim;

	void Awake () {
        ResetTimer();
		CoinsCount.text=""+PlayerPrefs.GetInt ("TotalCoinsGet");
		daycount.text=""+PlayerPrefs.GetInt("daysss");
		daycounts=PlayerPrefs.GetInt("daysss");
		// Only the image for the current day (daycounts 1–5 maps to index 0–4) is white. A stored
		// day of 0 leaves all five grey.
		for(int i=0;i<5;i++){
			if(i==daycounts-1){
				coinsImage[i].color=Color.white;
			}else{
				coinsImage[i].color=Color.grey;
			}
		}
		BonusReceivedcheck=PlayerPrefs.GetInt("BonusReceived");
		if(BonusReceivedcheck==1){	
			collectBtn.interactable=false;
			timermsg.SetActive(true);
		}
		else
		{
			collectBtn.interactable=true;
			timermsg.SetActive(false);
		}
		switch(daycounts){
		
		case 1:
			coinsdisplay.text="50 COINS";
			break;
		case 2:
			coinsdisplay.text="100 COINS";
			break;
		case 3:
			coinsdisplay.text="200 COINS";
			break;
		case 4:
			coinsdisplay.text="300 COINS";
			break;
		case 5:
			coinsdisplay.text="500 COINS";
			break;
		default:
			Debug.Log("NOTHING");
			break;
			}
	}
	
    /// <summary>
    /// "sysString" holds a DateTime binary saved by a collect, by the countdown reaching zero or by
    /// quitting, and "time" holds the seconds that were left at that point.
    /// </summary>
    private void ResetTimer()
    {
        currentDate = DateTime.Now;
        string otherDate = PlayerPrefs.GetString("sysString");
        long temp = Convert.ToInt64(otherDate);
        DateTime oldDate = DateTime.FromBinary(temp);
        TimeSpan difference = currentDate.Subtract(oldDate);
        string dd = difference.ToString();
        // TimeSpan.ToString puts a day count and a dot in front of the time once a day or more has
        // passed, for example "1.02:03:04.1234567" (18 characters). A non-zero leading digit
        // resets the bonus flag, the day to 1 and "BonusWeek".
        if (dd.Length >= 18)
        {
            int tmp = Int32.Parse(dd.Substring(0, 1));
            if (tmp > 0)
            {
                PlayerPrefs.SetInt("BonusReceived", 0);
                PlayerPrefs.SetInt("daysss", 1);
                PlayerPrefs.SetInt("BonusWeek", 0);
            }
        }
        // Adding the gap to midnight and formatting "HH mm ss" gives the hours, minutes and
        // seconds within a day. A gap of 2 h 5 m 10 s gives "02 05 10", which is 7510 seconds
        // taken from the saved remaining time.
        string elapsedTime = (DateTime.Today + difference).ToString("HH mm ss");
        string hoursText = elapsedTime.Substring(0,2);
        string minutesText=elapsedTime.Substring(3,2);
        string secondsText=elapsedTime.Substring(6,2);
        //for  seconds
        int seconds = int.Parse(secondsText);
        
        //for Minutes
        int minutes = int.Parse(minutesText);
        int minuteSeconds = minutes * 60;
        
        //Hours
        int hours = int.Parse(hoursText);
        int hourSeconds = hours * 60 * 60;
        int finalDay = (seconds + minuteSeconds + hourSeconds);
        time = PlayerPrefs.GetInt("time") - finalDay;
    }
	void Start () {
		
	}
	public void OnBonusClick(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        if (PlayerPrefs.GetInt("BonusReceived") < 1) {
            collectBtn.interactable = true;
        }
        else {
            timermsg.SetActive(true);
        }
	}
	/// <summary>
	/// Saves the collect time and a full 86400-second countdown right away, so ResetTimer measures
	/// from this moment on the next launch.
	/// </summary>
	public void OnCollectClick(){
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SlidingSound();
		StartCoroutine(WaitForCoinAnim ());
		PlayerPrefs.SetInt("BonusReceived",1);
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetInt("time",86400);				
		time = 86400f;
		int cData=PlayerPrefs.GetInt("TotalCoinsGet");

		CoinsCount.text=""+cData;
									
		
		timermsg.SetActive(true);
		collectBtn.interactable=false;
		PlayerPrefs.SetInt("click",0);
		// Moves the day forward in a 1–5 cycle: 3 becomes 4, and 5 or 0 become 1.
		daycounts=daycounts%5+1;
		for(int i=0;i<5;i++){
			if(i==daycounts-1){
				coinsImage[i].color=Color.white;
			}else{
				coinsImage[i].color=Color.grey;
			}
		}
		switch(daycounts){
		
		// Each case sets the label and adds that case's coin amount to "TotalCoinsGet". Only day 1
		// checks the achievements.
		case 1:
			coinsdisplay.text="50 COINS";
			PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet")+500);
			 PlayerPrefs.SetInt("daysss",daycounts);
			// The stored "daysss" keeps its value, but daycounts becomes 0 after day 5, so the
			// next %5+1 gives 1.
			if(daycounts>=5){
				daycounts=0;
			}
			daycount.text=daycounts.ToString();
			AchievementUnlock();
			break;
		case 2:
			coinsdisplay.text="100 COINS";
			PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet")+50);
			 PlayerPrefs.SetInt("daysss",daycounts);
			if(daycounts>=5){
				daycounts=0;
			}
			daycount.text=daycounts.ToString();
			break;
		case 3:
			coinsdisplay.text="200 COINS";
			PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet")+100);
			 PlayerPrefs.SetInt("daysss",daycounts);
			if(daycounts>=5){
				daycounts=0;
			}
			daycount.text=daycounts.ToString();
			break;
		case 4:
			coinsdisplay.text="300 COINS";
			PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet")+200);
			 PlayerPrefs.SetInt("daysss",daycounts);
			if(daycounts>=5){
				daycounts=0;
			}
			daycount.text=daycounts.ToString();
			break;
		case 5:
			coinsdisplay.text="500 COINS";
			PlayerPrefs.SetInt("TotalCoinsGet",PlayerPrefs.GetInt("TotalCoinsGet")+300);
			 PlayerPrefs.SetInt("daysss",daycounts);
			if(daycounts>=5){
				daycounts=0;
			}
			daycount.text=daycounts.ToString();
			break;
		default:
			Debug.Log("NOTHING");
			break;
		}
		daycount.text=daycounts.ToString();
		CoinsCount.text=""+ PlayerPrefs.GetInt("TotalCoinsGet");
		// The day text ends up showing the stored "daysss" value, not the in-memory daycounts.
		daycount.text=""+PlayerPrefs.GetInt("daysss");
				
		
	}
	IEnumerator WaitForCoinAnim(){
		yield return new WaitForSeconds(.5f);
		CoinCollectionAnim.SetActive(true);
	}

	public void OnCloseClick(){
	}
	/// <summary>
	/// Runs only on day-1 collects while any of achievements 19–21 is locked. Each run adds 1 to
	/// "BonusWeek". The checks run in order and unlock at most one achievement: 19 needs a count
	/// above 2, 20 above 5, 21 above 1. With all three locked, a count of 2 unlocks 21 and a count
	/// of 3 unlocks 19.
	/// </summary>
	void AchievementUnlock(){
		int daily_1=PlayerPrefs.GetInt("Achievement19");
		int daily_2=PlayerPrefs.GetInt("Achievement20");
		int daily_3=PlayerPrefs.GetInt("Achievement21");
		if(daily_1<1||daily_2<1||daily_3<1){
			int week=PlayerPrefs.GetInt("BonusWeek")+1;
			PlayerPrefs.SetInt("BonusWeek",week);
			if(daily_1<1&&week>2){
				achievementText.text="Rawsome Collector";
				DisplayAchievement(19);
                        }
                        else if(daily_2<1&&week>5){
				achievementText.text="Pro Collector";
				DisplayAchievement(20);
                        }
                        else if(daily_3<1&&week>1){
				achievementText.text="Daily Collection";
				DisplayAchievement(21);
			}
		}
	}
	void DisplayAchievement(int index){
        PlayerPrefs.SetInt("Achievement"+index,1);
        achievementText.transform.parent.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		
		// Counts the float seconds down every frame and splits them into labels. For example,
		// 3725.4 gives 01:02:05.
		time -= Time.deltaTime;
				
		int hours = (int)time / 3600;
		int minutes = ((int)time / 60) % 60;
		int seconds = (int)time % 60;
		hoursLabel.text = string.Format ("{0:00}", hours);
		minLabel.text = string.Format ("{0:00}", minutes);
		secLabel.text = string.Format ("{0:00}", seconds);
		// At zero, collecting becomes possible again and the clock restarts at 24 hours from now,
		// with that moment saved as the new base time.
		if (hours <= 0 && minutes <= 0 && seconds <= 0)
		{
			collectBtn.interactable = true;
			DailyAnim.animation.Play ("daily");
			timermsg.SetActive(false);
			PlayerPrefs.SetInt("BonusReceived",0);
			
			PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
			time=24*60*60;			
			hoursLabel.text = "24";
			minLabel.text = "00";
			secLabel.text = "00";
		}
	}

    public void backClick()
    {
        // GameObject.Find only returns active objects, so the loop ends once no active
        // "Achievement" object is left.
        while (GameObject.Find("Achievement") != null) {
         GameObject.Find("Achievement").SetActive(false);
        }
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backBtn.GetComponent<Image>().material=btnHighLt;
        backBtn.animation.Play("BackbtnAnim");
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(.3f);
        backBtn.GetComponent<Image>().material = null;

        menu.SetActive(true);//for menu controller
        Destroy(GameObject.Find("Daily BonusCanvas(Clone)"));
        dailybonus.SetActive(false);
    }
	/// <summary>
	/// Saves the quit time and the whole seconds left on the countdown, which ResetTimer reads back
	/// on the next Awake.
	/// </summary>
	void OnApplicationQuit() {
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetInt ("time", (int)this.time);
	}
            
}
