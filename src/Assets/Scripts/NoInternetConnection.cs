/*
 * Dismisses a no-connection dialog: the OK handler plays the click sound and animation, applies
 * the highlight material, and destroys this dialog 0.3 seconds later so the animation shows first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NoInternetConnection : MonoBehaviour {

	public GameObject OkButton;
	public Material btnhigh;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnOkClick()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		OkButton.GetComponent<Animation>().animation.Play("btnClikAnim");
		OkButton.GetComponent<Image>().material = btnhigh;
		StartCoroutine(waitForOkclick());
	}
	
	IEnumerator waitForOkclick()
	{
		yield return new WaitForSeconds(0.3f);
		Destroy(this.gameObject);
	}
}
