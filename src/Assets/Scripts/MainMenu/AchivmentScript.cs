/*
 * Shows the state of 21 achievements stored in PlayerPrefs and pays out their coin rewards. On
 * enable it sets each slot's locked text, collected text or reward button from the "Achievement"
 * and "Col_Coin" keys. A reward click marks that coin as collected, adds 100 coins and swaps that
 * slot's UI. The back button plays its animation and then swaps this panel for a new profile
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AchivmentScript : MonoBehaviour {

	public Text[] lockedTxt;
	public Text[] collectedtxt;
	public GameObject[] rewardBtn;
	public GameObject room;
    public Image backBtn;
    public Material imgHighlt;
    public GameObject backButton;
    public GameObject profilecanvas;
	private int index;
	void OnEnable(){
		coinCollectCheck ();
	}
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Keys are 1-based, so slot i reads "Achievement(i+1)" and "Col_Coin(i+1)". An unlocked and
	/// collected slot shows its collected text, an unlocked but uncollected one shows its reward
	/// button, and a locked one shows its locked text.
	/// </summary>
	private void coinCollectCheck(){
		for(int i=0;i<21;i++){
						if(PlayerPrefs.GetInt("Achievement"+(i+1))>0){
				if(PlayerPrefs.GetInt("Col_Coin"+(i+1))>0){
					collectedtxt[i].gameObject.SetActive(true);
				lockedTxt[i].gameObject.SetActive(false);
						}
				else{rewardBtn[i].SetActive(true);}
						}
		else{
				lockedTxt[i].gameObject.SetActive(true);
			}
		}
	}
    public void backClick()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        backButton.animation.Play("BackbtnAnim");
        backBtn.material = imgHighlt;
        StartCoroutine(wait());
    }
    /// <summary>
    /// After 0.3 s the profile canvas is created, and this object is then destroyed by two timers:
    /// one 0.1 s later in waitA and one 0.2 s later through Destroy.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(.3f);
        StartCoroutine(waitA());
        GameObject profilepref = Instantiate(profilecanvas) as GameObject;
        Destroy(gameObject, .2f);
    }
    IEnumerator waitA()
    {
        yield return new WaitForSeconds(.1f);
        Destroy(gameObject);
        room.SetActive(false);
    }
    /// <summary>
    /// index is 1-based, matching the "Col_Coin" keys, so button 5 sets "Col_Coin5" and updates
    /// array slot 4; with 250 coins stored the total becomes 350.
    /// </summary>
    public void rewardClick(int index) {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
        PlayerPrefs.SetInt("Col_Coin" + index, 1);
        int ss = PlayerPrefs.GetInt("TotalCoinsGet");
        PlayerPrefs.SetInt("TotalCoinsGet", ss + 100);
        for (int i = 0; i < 21; i++)
        {
            lockedTxt[index - 1].gameObject.SetActive(false);
            collectedtxt[index - 1].gameObject.SetActive(true);
            rewardBtn[index - 1].SetActive(false);
        }
    }
}
