/*
 * Runs a three-tab leaderboard screen (individual, national, international). On start it checks
 * connectivity and may hand the player's score to LeaderboardManager1.PostScores or send a pending
 * delete. It then starts coroutines one second apart that fetch JSON and instantiate one row
 * prefab per entry under the matching grid. The individual list is paged eight rows at a time:
 * OnNextClick and OnPrevClick shift curRank by eight, clear the rows under IND_PARENT and refetch,
 * while CurPage and TotalPages drive the page labels and buttons. Player identity, profile,
 * selected country and the cached rank and score live in PlayerPrefs, shared with the rest of the
 * game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using MiniJSON;
using UnityEngine.EventSystems;

public class LeaderBoardManager : MonoBehaviour {
    /// <summary>
    /// Every query-string endpoint here ends in '?', so callers append "uid=", "pos=" or
    /// "ucountry=" directly. internationalURL has no '?' and is requested as it stands.
    /// </summary>
    string rankURL = "http://leaderboard.example/leaderboard/bowling3d/ranking.php?";
    string individualURL = "http://leaderboard.example/leaderboard/bowling3d/rec.php?";
    string positionURL = "http://leaderboard.example/leaderboard/bowling3d/my_rank.php?";
    string nextURL = "http://leaderboard.example/leaderboard/bowling3d/next.php?";
    string internationalURL = "http://leaderboard.example/leaderboard/bowling3d/internationaljson.php";
    string nationalURL = "http://leaderboard.example/leaderboard/bowling3d/nationaljson.php?";
    string updateScoreURL = "http://leaderboard.example/leaderboard/bowling3d/scoreupdate.php?";
    string updateLevelURL = "http://leaderboard.example/leaderboard/bowling3d/levelupdate.php?";
    /// <summary>
    /// Tab content is switched by fixed index: 0 and 1 for individual, 2, 3 and 6 for national, 4
    /// and 5 for international. The array therefore needs at least seven entries, or onNational
    /// throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] HideObject;
    public GameObject IND_User, NAT_User, INT_User;
    public GameObject noInternet,noInternetNat,noInternetInt;
    public GameObject CountryPanel;
    public GameObject LeaderboardMenu;
    public Image selectedCountry;
    public Sprite[] flagsprite;
    public Text userInformation;
    public Transform IND_PARENT;
    public GridLayoutGroup MY_RANK, INDIVIDUAL_ROOT, NATIONAL_ROOT, INTERNATIONAL_ROOT;
    public ScrollRect scrollRect_Ind, scrollRect_Nat, scrollRect_Int;
    public GameObject NoData;
    public GameObject MyRankPanel;
    bool isAlreadyUpdated, isInsertAgain;
    public GameObject LoadingText;
    /// <summary>
    /// isNational decides whether NationalData may show NoData on an empty result. Only onNational
    /// sets it true. isStart is cleared the first time onIndividual runs.
    /// </summary>
    bool isNational,isStart=true;
    public GameObject PagePanel;
    public Text CurrentPage, PrevPage, NextPage;
    public GameObject PrevBtn, NextBtn;
    /// <summary>
    /// curRank is the zero-based position of the first row on the individual page shown, and moves
    /// in steps of eight. counter is only written, from the "RANK" preference, in IndividualData.
    /// </summary>
    int counter, curRank;
    public Text RankFont;

    /// <summary>
    /// CurPage is the one-based page number shown in the pager. TotalPages is set by playerData
    /// from the server's "total" field.
    /// </summary>
    public int CurPage;
    int TotalPages;

    public Button IndiBtn, NationalBtn, InterBtn;
    public GameObject ScoreUpdatePopup;
    public GameObject backBtn;
    public Image backBtn1;
    public Material BtnHigh;
    private GameObject playerprofilepref;
    public GameObject profilemenu;
    public GameObject SelfCanvas;

    /// <summary>
    /// Suffix appended to per-profile PlayerPrefs keys such as "TotalPoints", "SCORE" and
    /// "CurrentLevel", so each profile keeps its own values.
    /// </summary>
    int profile;
    void OnEnable()
    {
    }
    void Start()
    {
        profile = PlayerPrefs.GetInt("CurrentProfile");
        LoadingText.SetActive(true);
        int currentCountry = PlayerPrefs.GetInt("CurrentCountry");
        // Seeds the national tab with the player's own country on every start.
        // SelectedCountry(int) later replaces it when the user picks another flag.
        PlayerPrefs.SetInt("SELECTEDCOUNTRY", currentCountry);

        // Country indices are one-based and 0 means none, so no flag is set. Index n maps to
        // flagsprite[n - 1]; for example, country 3 shows element 2.
        if (PlayerPrefs.GetInt("SELECTEDCOUNTRY") > 0)
        {
            int selindex = PlayerPrefs.GetInt("SELECTEDCOUNTRY");
            selectedCountry.sprite = flagsprite[selindex - 1];
        }
         if(Application.internetReachability!= NetworkReachability.NotReachable)
        { 
            LoadingText.SetActive(true);
            noInternet.SetActive(false);
            // Until "Registered" is at least 1, the player's name, current-profile points and
            // country are passed to the poster on each start.
            if(PlayerPrefs.GetInt("Registered")<1)
            {
                string name = PlayerPrefs.GetString("PlayerName");
                int points = PlayerPrefs.GetInt("TotalPoints" + profile);
                int country = PlayerPrefs.GetInt("CurrentCountry");

                StartCoroutine(LeaderboardManager1.PostScores(name, points, "" + country));
            }
			StartCoroutine (WaitForLoadData ());

			// The user id for the delete request comes from "PD_NotInConection". DeleteScore does
			// not clear "IsDeleted", so the request repeats on each start while the flag stays
			// above 0.
			if (PlayerPrefs.GetInt ("IsDeleted") > 0) {
				StartCoroutine (DeleteScore ());
			}
        
            // Only the individual tab is enabled here. IndividualData enables the national and
            // international buttons once its list has loaded.
            IndiBtn.interactable = true;
        }

        else
            {
                // Offline, all three tab buttons are disabled and no fetch is started.
                LoadingText.SetActive(false);
                noInternet.SetActive(true);
                NationalBtn.interactable = false;
                InterBtn.interactable = false;
                IndiBtn.interactable = false;

            }
    }

   string deleteScoreURL = "http://leaderboard.example/leaderboard/bowling3d/deleteplayer.php?";

	/// <summary>
	/// Sends the delete request and waits for it, but never reads the response or error.
	/// </summary>
	IEnumerator DeleteScore()
	{
		string userID = PlayerPrefs.GetString ("PD_NotInConection");
		string post_url = deleteScoreURL + "uid=" + WWW.EscapeURL (userID);

		WWW hs_post = new WWW (post_url);
		yield return hs_post;
	}

	/// <summary>
	/// The coroutines run concurrently, so the one-second waits only space out their starts and do
	/// not wait for earlier fetches to finish. Order: own rank row, first individual page,
	/// national, international. onIndividual then switches to the individual tab about four seconds
	/// after start, whether or not the loads have completed.
	/// </summary>
	IEnumerator WaitForLoadData()
	{
		yield return new WaitForSeconds(1f);
		StartCoroutine (playerData ());
		yield return new WaitForSeconds(1f);
		StartCoroutine (IndividualData ());
		yield return new WaitForSeconds(1f);
		StartCoroutine (NationalData ());
		yield return new WaitForSeconds(1f);
		StartCoroutine (InternationalData ());
		onIndividual ();
	}

    /// <summary>
    /// Hides ScoreUpdatePopup one second after this coroutine is started.
    /// </summary>
    IEnumerator HidePopup()
    {
        yield return new WaitForSeconds(1f);
        ScoreUpdatePopup.SetActive(false);
    }

    /// <summary>
    /// LoadLevelAdditive keeps the current scene's objects, so the leaderboard menu is destroyed
    /// first and MainMenu is added on top.
    /// </summary>
    public void dismissAlert()
    {
        noInternet.SetActive(false);
        Destroy(LeaderboardMenu);
        Application.LoadLevelAdditive("MainMenu");
    }

    void informationUpdate()
    {
        // RANK is read as a string, the raw text stored by rankingData. SCORE is read for the
        // current profile.
        userInformation.text = "Welcome : " + PlayerPrefs.GetString("NAME") +
            "\nScore : " + PlayerPrefs.GetInt("SCORE" + profile) +
            "\nRank : " + PlayerPrefs.GetString("RANK") +
            "\nCountry : " + PlayerPrefs.GetString("COUNTRY");
        print("dev" + PlayerPrefs.GetString("COUNTRY"));
    }

    #region SELECT COUNTRY

    /// <summary>
    /// index is one-based, like the Start lookup. Rows tagged "national" are removed before the
    /// refetch; otherwise the new rows would be appended below the old ones under NATIONAL_ROOT.
    /// </summary>
    public void SelectedCountry(int index)
    {
        PlayerPrefs.SetInt("SELECTEDCOUNTRY", index);
        int selindex = PlayerPrefs.GetInt("SELECTEDCOUNTRY");
        selectedCountry.sprite = flagsprite[selindex - 1];
        CountryPanel.SetActive(false);
        selectedCountry.gameObject.SetActive(true);
        GameObject[] allObjects = GameObject.FindGameObjectsWithTag("national");

        foreach (GameObject go in allObjects)
        {
            Destroy(go);
        }
        StartCoroutine(NationalData());
    }

    public void SelectedCountry(GameObject go)
    {
    }

    public void onSelectCountryClick()
    {
        CountryPanel.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Stores the response body as the "RANK" string only on success; on error the previous value
    /// stays. It runs after each successful national or international load.
    /// </summary>
    IEnumerator rankingData()
    {
        string userID = PlayerPrefs.GetString("ID");
        string post_url = rankURL + "uid=" + WWW.EscapeURL(userID);

        WWW hs_post = new WWW(post_url);
        yield return hs_post;

        if (hs_post.error != null)
        {
        }
        else
        {
            PlayerPrefs.SetString("RANK", hs_post.text);
        }
    }

    /// <summary>
    /// The 0.3 s delay in waitBack lets the back-button animation and highlight material show
    /// before the menu swaps.
    /// </summary>
    public void onBackClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backBtn.animation.Play("BackbtnAnim");
        backBtn1.material = BtnHigh;
        StartCoroutine(waitBack());
    }

    IEnumerator waitBack()
    {
        yield return new WaitForSeconds(0.3f);
        playerprofilepref = Instantiate(profilemenu) as GameObject;
        // The name "LeaderBoardMenu(Clone)" is Unity's default for an instantiated prefab, so this
        // finds the menu only if it was created from a prefab named LeaderBoardMenu.
        Destroy(GameObject.Find("LeaderBoardMenu(Clone)"));
    }

    /// <summary>
    /// Sends the current profile's level with the stored user id. "LevelUpdated" records the
    /// outcome: 1 after a response with no error, 0 after an error.
    /// </summary>
    IEnumerator updateLevel()
    {
        int level = PlayerPrefs.GetInt("CurrentLevel" + profile);
        string userID = PlayerPrefs.GetString("ID");        
        string post_url = updateLevelURL + "uid=" + WWW.EscapeURL(userID) + "&ulevel=" + level;
        print(post_url);

        WWW hs_post = new WWW(post_url);
        yield return hs_post;

        if (hs_post.error != null)
        {
            PlayerPrefs.SetInt("LevelUpdated", 0);
        }
        else
        {
            PlayerPrefs.SetInt("LevelUpdated", 1);
        }
    }

    /// <summary>
    /// Loads the player's own row into MY_RANK. The response must be a JSON object whose "scores"
    /// array holds entries with id, name, score, uid, country, rank and total. rank, id and total
    /// go through int.Parse, which throws on non-integer text and ends the coroutine partway.
    /// </summary>
    IEnumerator playerData()
    {
        string userID = PlayerPrefs.GetString("ID");
        string post_url = positionURL + "uid=" + WWW.EscapeURL(userID);

        float elapsedTime = 0.0f;
        WWW www = new WWW(post_url);

        // The loop waits one frame at a time and gives up after ten seconds of accumulated
        // Time.deltaTime. The check below then treats "not done" the same as a reported error.
        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;

            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }

            // Wait one frame to give web-page more time. 
            yield return null;
        }

        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            // On failure the rank label is hidden and the shared no-connection object is shown.
            // The individual list fetch uses the same path.
            RankFont.enabled = false;
            noInternet.SetActive(true);
            LoadingText.SetActive(false);
            yield break;
        }

        string response = www.text;
        noInternet.SetActive(false);
        MyRankPanel.SetActive(true);

        IDictionary search = (IDictionary)Json.Deserialize(response);
        IList leaderBoard = (IList)search["scores"];

        foreach (IDictionary user in leaderBoard)
        {
            GameObject go = Instantiate(IND_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_IND sc = go.GetComponent<SetScore_IND>();

            string uid    = String.Format("{0}", user["id"]);
            string uname  = String.Format("{0}", user["name"]);
            string uscore = String.Format("{0}", user["score"]);
            string uniqueId = String.Format("{0}", user["uid"]);
            string ucountry = String.Format("{0}", user["country"]);
            string prank = String.Format("{0}", user["rank"]);
            string utotal = String.Format("{0}", user["total"]);

            int erank = int.Parse(prank);

            // The row shows the server rank, while the GameObject is named after it for lookup by
            // name.
            sc.userData(prank, uname, uscore, ucountry);

            go.transform.SetParent(MY_RANK.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = "" + erank;

            LoadingText.SetActive(false);

            int id = int.Parse(uid);

            // Highlighting recolours the first three child Text components, so the row prefab
            // needs at least three children with a Text component.
            if (uniqueId == PlayerPrefs.GetString("ID"))
            {
                go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
            }

            int totaldata = int.Parse(utotal);

            // Page count is total divided by eight, rounded up. For example, total 20 gives 20 / 8
            // = 2 with remainder 4, so 3 pages; total 16 gives exactly 2.
            int pages = totaldata / 8;
            if (totaldata % 8 != 0)
            {
                pages++;
            }
            TotalPages = pages;



            RankFont.text = " My Rank " + erank;
            RankFont.enabled = true;
        }


        // The page comes from curRank, not the player's server rank. curRank is 0 on first load,
        // so CurPage starts at 1; if curRank were 16, 16 / 8 = 2 gives page 3.
        int myRank = curRank;


        int myPage = myRank / 8;

        CurPage = (myPage + 1);

        CurrentPage.text = "" + CurPage;
        PrevPage.text = "" + (CurPage - 1);
        NextPage.text = "" + (CurPage + 1);

        // With a single page (CurPage equals TotalPages), both arrows and all three labels are
        // cleared. Otherwise only Next is shown, and the previous label stays blank.
        if (CurPage == TotalPages)
        {
            NextBtn.SetActive(false);
            PrevBtn.SetActive(false);
            NextPage.text = "";
            PrevPage.text = "";
            CurrentPage.text = "";
        }
        else
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(false);
            PrevPage.text = "";
        }

        // For a ScrollRect, a vertical normalized position of 0 is the bottom of the content.
        scrollRect_Ind.verticalNormalizedPosition = 0f;
    }

    /// <summary>
    /// Fetches the individual list for the stored user id and appends the rows under
    /// INDIVIDUAL_ROOT.
    /// </summary>
    IEnumerator IndividualData()
    {
        string userID = PlayerPrefs.GetString("ID");
        string post_url = individualURL + "uid=" + WWW.EscapeURL(userID);


        float elapsedTime = 0.0f;
        WWW www = new WWW(post_url);
        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;
            
            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }  
            
            // Wait one frame to give web-page more time. 
            yield return null;
        }  
        
        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            RankFont.enabled = false;
            noInternet.SetActive(true);
            LoadingText.SetActive(false);
            
            yield break;
        }
    

        string response = www.text;

        noInternet.SetActive(false);
        IDictionary search = (IDictionary)Json.Deserialize(response);
        IList leaderBoard = (IList)search["scores"];

        // The displayed position counts up from curRank, not from the server rank. With curRank 0
        // the rows read 1, 2, 3 and so on.
        int index = curRank;
        foreach (IDictionary user in leaderBoard)
        {
            index++;
            GameObject go = Instantiate(IND_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_IND sc = go.GetComponent<SetScore_IND>();

            string uid = String.Format("{0}", user["id"]);
            string uname = String.Format("{0}", user["name"]);
            string uscore = String.Format("{0}", user["score"]);
            string uniqueId = String.Format("{0}", user["uid"]);
            string ucountry = String.Format("{0}", user["country"]);
            string prank = String.Format("{0}", user["rank"]);

            int erank = int.Parse(prank);


            sc.userData("" + index, uname, uscore, ucountry);

            go.transform.SetParent(INDIVIDUAL_ROOT.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            counter = PlayerPrefs.GetInt("RANK");
            go.name = "" + curRank;

            LoadingText.SetActive(false);

            int id = int.Parse(uid);
            
           
            
            if (uniqueId == PlayerPrefs.GetString("ID"))
            {
                // When the player's own row appears, its server rank is saved under the integer
                // "RANK" key and the row is highlighted.
                PlayerPrefs.SetInt("RANK", erank);
                go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
            }
        }

        // These two tabs unlock only after the individual list loads. A failed or timed-out load
        // returns early and leaves them as they were.
        NationalBtn.interactable = true;
        InterBtn.interactable = true;


        scrollRect_Ind.verticalNormalizedPosition = 0f;
    }

    /// <summary>
    /// Moves back one page: curRank drops by eight, or clamps to 0 and hides Prev. For example, 12
    /// becomes 4 and 5 becomes 0. The same position endpoint is used as for next.
    /// </summary>
    IEnumerator PreviousData()
    {
        if (curRank >= 8)
        {

            curRank -= 8;
        }
        else
        {
            curRank = 0;
            PrevBtn.SetActive(false);
        }
        string post_url = nextURL + "pos=" + curRank;

        float elapsedTime = 0.0f;
        WWW www = new WWW(post_url);

        // Wait for <timeout> seconds
        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;

            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }

            // Wait one frame to give web-page more time. 
            yield return null;
        }

        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            // On failure only an error is logged. OnPrevClick has already destroyed the old rows,
            // so the list stays empty.
            Debug.LogError(String.Format("Fail Whale!\n{0}", www.error));
            yield break;
        }

        noInternet.SetActive(false);
        string response = www.text;

        IDictionary search = (IDictionary)Json.Deserialize(response);
        IList leaderBoard = (IList)search["scores"];

        // Numbering continues from the new offset. With curRank 8, the rows read 9, 10 and onward.
        int index = curRank;

        foreach (IDictionary user in leaderBoard)
        {
            index++;

            GameObject go = Instantiate(IND_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_IND sc = go.GetComponent<SetScore_IND>();

            string uid = String.Format("{0}", user["id"]);
            string uname = String.Format("{0}", user["name"]);
            string uscore = String.Format("{0}", user["score"]);
            string uniqueId = String.Format("{0}", user["uid"]);
            string ucountry = String.Format("{0}", user["country"]);
            string prank = String.Format("{0}", user["rank"]);

            sc.userData("" + index, uname, uscore, ucountry);
            go.name = "" + index;
            go.transform.SetParent(INDIVIDUAL_ROOT.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            LoadingText.SetActive(false);

            if (uniqueId == PlayerPrefs.GetString("ID"))
            {
                go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
            }


            
        }

        scrollRect_Ind.verticalNormalizedPosition = 0f;
    }

    /// <summary>
    /// curRank moves forward by eight before the request, and the new offset is sent as "pos".
    /// </summary>
    IEnumerator NextData()
    {
        curRank += 8;

        string post_url = nextURL + "pos=" + curRank;

        float elapsedTime = 0.0f;
        WWW www = new WWW(post_url);
        
        // Wait for <timeout> seconds
        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;
            
            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }
            
            // Wait one frame to give web-page more time. 
            yield return null;
        }

        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            Debug.LogError(String.Format("Fail Whale!\n{0}", www.error));
            yield break;
        } 


        noInternet.SetActive(false);
        string response = www.text;

        
        IDictionary search = (IDictionary)Json.Deserialize(response);
        IList leaderBoard = (IList)search["scores"];

        // With curRank 16, the rows are numbered 17, 18 and so on. The row GameObjects take the
        // same numbers as their names.
        int index = curRank;

        foreach (IDictionary user in leaderBoard)
        {
            index++;

            GameObject go = Instantiate(IND_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_IND sc = go.GetComponent<SetScore_IND>();

            string uid = String.Format("{0}", user["id"]);
            string uname = String.Format("{0}", user["name"]);
            string uscore = String.Format("{0}", user["score"]);
            string uniqueId = String.Format("{0}", user["uid"]);
            string ucountry = String.Format("{0}", user["country"]);
            string prank = String.Format("{0}", user["rank"]);

            sc.userData("" + index, uname, uscore, ucountry);

            go.name = "" + index;
            go.transform.SetParent(INDIVIDUAL_ROOT.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            LoadingText.SetActive(false);

            if (uniqueId == PlayerPrefs.GetString("ID"))
            {
                go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;
            }           
        }

        scrollRect_Ind.verticalNormalizedPosition = 0f;
    }

    /// <summary>
    /// Reads the "international" array of per-country totals (players, points, country). Rows are
    /// numbered by their order in the response, starting at 1.
    /// </summary>
    IEnumerator InternationalData()
    {
		WWW www = new WWW(internationalURL);


        float elapsedTime = 0.0f;
        
        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;

            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }

            // Wait one frame to give web-page more time. 
            yield return null;
        }

        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            LoadingText.SetActive(false);
            noInternetInt.SetActive(true);
            yield break;
        }

        string response = www.text;

        IDictionary search = (IDictionary)Json.Deserialize(response);
        // A response without an "international" key gives null here, and the foreach below then
        // throws.
        IList leaderBoard = (IList)search["international"];

        int counter = 0;
        LoadingText.SetActive(false);
        noInternetInt.SetActive(false);
        foreach (IDictionary user in leaderBoard)
        {
            counter++;
            GameObject go = Instantiate(INT_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_INT sc = go.GetComponent<SetScore_INT>();

            string players = String.Format("{0}", user["players"]);
            string points = String.Format("{0}", user["points"]);
            string country = String.Format("{0}", user["country"]);

            sc.userData("" + counter, country, players, points);
            go.name = counter + "_userINT";
            go.transform.SetParent(INTERNATIONAL_ROOT.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }

        scrollRect_Int.verticalNormalizedPosition = 0f;
        // Refreshes the cached rank string after a successful load.
        StartCoroutine(rankingData());
    }

    /// <summary>
    /// Requests the national list for the country in "SELECTEDCOUNTRY", which Start or
    /// SelectedCountry(int) sets.
    /// </summary>
    IEnumerator NationalData()
    {
		int value = PlayerPrefs.GetInt("SELECTEDCOUNTRY");
		string CID = "" + value;
		string post_url = nationalURL+"ucountry="+WWW.EscapeURL(CID);
		
		WWW www = new WWW(post_url);

        float elapsedTime = 0.0f;
        

        while (!www.isDone)
        {
            // ..and accumulate elapsed time.
            elapsedTime += Time.deltaTime;

            // Abort once web-page failed to load and timeout is now exceeded.
            if (elapsedTime >= 10.0f)
            {
                break;
            }

            // Wait one frame to give web-page more time. 
            yield return null;
        }

        // If web-page not loaded (i.e. still not finished) and no error
        // has been reported by WWW, then it must have been a timeout.
        if (!www.isDone || !String.IsNullOrEmpty(www.error))
        {
            LoadingText.SetActive(false);
            noInternetNat.SetActive(true);
            yield break;
        }
        noInternetNat.SetActive(false);

        string response = www.text;

        // A body of "404" means the country has no entries. NoData is shown only while the
        // national tab is active, and no rows are built.
        if (response.Trim() == "404")
        {
            if (isNational)
                NoData.SetActive(true);
            yield break;
        }

        NoData.SetActive(false);
        IDictionary search = (IDictionary)Json.Deserialize(response);
        IList leaderBoard = (IList)search["national"];

        int counter = 0;
        LoadingText.SetActive(false);
        foreach (IDictionary user in leaderBoard)
        {
            counter++;
            GameObject go = Instantiate(NAT_User, Vector3.zero, Quaternion.identity) as GameObject;
            SetScore_NAT sc = go.GetComponent<SetScore_NAT>();

            string name = String.Format("{0}", user["name"]);
            string country = String.Format("{0}", user["country"]);
            string points = String.Format("{0}", user["score"]);
            string level = String.Format("{0}", user["level"]);

            // National rows show their position, name, score and level; the country field is read
            // but not passed on.
            sc.userData("" + counter, name, points, level);
            go.name = counter + "_userNAT";
            go.transform.SetParent(NATIONAL_ROOT.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        scrollRect_Nat.verticalNormalizedPosition = 0f;
        StartCoroutine(rankingData());
    }

    /// <summary>
    /// Every tab handler hides all HideObject entries and then shows its own, so only one tab's
    /// content is visible at a time.
    /// </summary>
    public void onInternational()
    {
        RankFont.enabled = false;
        isNational = false;
        NoData.SetActive(false);
        MyRankPanel.SetActive(false);
        CountryPanel.SetActive(false);
        for (int i = 0; i < HideObject.Length; i++)
        {
            HideObject[i].SetActive(false);
        }

        HideObject[4].SetActive(true);
        HideObject[5].SetActive(true);

        CountryPanel.SetActive(false);
        selectedCountry.gameObject.SetActive(false);
    }

    /// <summary>
    /// The national tab also shows the selected flag, so the user can open CountryPanel and change
    /// the country.
    /// </summary>
    public void onNational()
    {
        RankFont.enabled = false;
        isNational = true;
        NoData.SetActive(false);
        MyRankPanel.SetActive(false);
        CountryPanel.SetActive(false);
        selectedCountry.gameObject.SetActive(true);

        for (int i = 0; i < HideObject.Length; i++)
        {
            HideObject[i].SetActive(false);
        }

        HideObject[2].SetActive(true);
        HideObject[3].SetActive(true);
        HideObject[6].SetActive(true);
    }

    /// <summary>
    /// Turns the rank label and MyRankPanel back on, which the other two tabs hide. WaitForLoadData
    /// also calls this to make individual the opening tab.
    /// </summary>
    public void onIndividual()
    {
        RankFont.enabled = true;

        isNational = false;
        NoData.SetActive(false);
        MyRankPanel.SetActive(true);
        CountryPanel.SetActive(false);
        for (int i = 0; i < HideObject.Length; i++)
        {
            HideObject[i].SetActive(false);
        }

        HideObject[0].SetActive(true);
        HideObject[1].SetActive(true);

        CountryPanel.SetActive(false);
        selectedCountry.gameObject.SetActive(false);
        isStart = false;
    }

    #region NEXT PREVIOUS BUTTON

    /// <summary>
    /// The labels update immediately while NextData loads in the background, so the page number
    /// changes before the rows arrive.
    /// </summary>
    public void OnNextClick()
    {
        CurPage++;

        // Only children of IND_PARENT are removed; new rows are parented to INDIVIDUAL_ROOT.
        foreach (Transform child in IND_PARENT)
        {
            Destroy(child.gameObject);
        }

        StartCoroutine(NextData());

        CurrentPage.text = "" + CurPage;
        PrevPage.text = "" + (CurPage - 1);
        NextPage.text = "" + (CurPage + 1);
        PrevBtn.SetActive(true);

        // Reaching the last page hides Next and blanks its label. For example, with TotalPages 3,
        // moving from page 2 to 3 hides Next.
        if (CurPage >= TotalPages)
        {
            NextBtn.SetActive(false);
            PrevBtn.SetActive(true);
            NextPage.text = "";
        }
    }


    /// <summary>
    /// Going back always leaves a later page, so Next is shown again. Prev and its label are
    /// cleared on page 1.
    /// </summary>
    public void OnPrevClick()
    {
        CurPage--;
        foreach (Transform child in IND_PARENT)
        {
            Destroy(child.gameObject);
        }

        StartCoroutine(PreviousData());

        CurrentPage.text = "" + CurPage;
        PrevPage.text = "" + (CurPage - 1);
        NextPage.text = "" + (CurPage + 1);

        if (CurPage == 1)
        {
            PrevPage.text = "";
        }
        NextBtn.SetActive(true);
        if (CurPage == 1)
        {
            NextBtn.SetActive(true);
            PrevBtn.SetActive(false);
        }
    }
    #endregion

    #region OK BUTTON

    public void OnOkClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        // The button is found by its scene name "OKButton", so renaming it in the scene breaks
        // this call and the ones in waitokclick.
        GameObject.Find("OKButton").GetComponent<Animation>().animation.Play("btnClikAnim");
        GameObject.Find("OKButton").GetComponent<Image>().material = BtnHigh;
        StartCoroutine(waitokclick());
    }
    /// <summary>
    /// The highlight holds for 0.5 s and is then reset. After 0.1 s more, SelfCanvas is destroyed
    /// and the profile menu is instantiated in its place.
    /// </summary>
    IEnumerator waitokclick()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("OKButton").GetComponent<Image>().material = null;
        yield return new WaitForSeconds(0.1f);
        Destroy(SelfCanvas);
        playerprofilepref = Instantiate(profilemenu) as GameObject;
    }
    #endregion
}
