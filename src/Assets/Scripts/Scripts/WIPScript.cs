/*
 * The back button plays the click sound, highlights itself and animates, then the main menu is
 * spawned and this screen destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class WIPScript : MonoBehaviour 
{
	public GameObject main_Menu;
	public GameObject backBtn;
	public Image backImg;
	public Material btnHighLt;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void backClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		backImg.material=btnHighLt;
		backBtn.animation.Play("BackbtnAnim");
		StartCoroutine(wait());
		
	}

	IEnumerator wait()
	{
		// This delay lets the button animation play before the screen is replaced.
		yield return new WaitForSeconds(0.3f);
		Instantiate(main_Menu);
		Destroy(gameObject);
	}
}
