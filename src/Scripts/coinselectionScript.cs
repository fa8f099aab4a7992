/*
 * Shows the coin total saved under the "Coins" PlayerPrefs key and handles this menu's buttons,
 * replacing this menu with a new shop menu on back.
 */
using UnityEngine.UI;
using UnityEngine;

public class coinselectionScript : MonoBehaviour {
    
	public Text coinText;
	public GameObject shopmenupref;
	public AudioClip btnClick;
	int coin;
    
	// Use this for initialization
	void Start () {
        // Read once at start, so a later change to the saved total shows only once this menu is
        // created again.
        coin = PlayerPrefs.GetInt("Coins");
	}
	
	// Update is called once per frame
	void Update () {
		coinText.text = "" + coin;
	}

	public void backMenuclick()
	{
	Instantiate(shopmenupref);
	Destroy (gameObject);
	}

	public void pileCoinClick()
	{
        audio.PlayOneShot(btnClick);
	}

	public void sackCoinClick()
	{
        audio.PlayOneShot(btnClick);
	}

	public void chestCoinClick()
	{
        audio.PlayOneShot(btnClick);
	}

	public void getFreeCoinClick()
	{
        audio.PlayOneShot(btnClick);
	}

}
