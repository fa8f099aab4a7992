/*
 * When a ball hits this object, shows the gutter message and hides it after 1.4 s, and destroys
 * the ball after 1.3 s. Two seconds after the hit, it opens the score panel and sets PinCount to
 * 0.
 */
using UnityEngine;
using System.Collections;

public class GutterIndication : MonoBehaviour {

	public GameObject Msgbg;
	public GameObject IngameGutterMsg;
	private bool isenter;
	private int count;
	[HideInInspector]
	public bool isGutter;
	
	public GameObject Score_Panel;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
		 
	void OnCollisionEnter (Collision collision)
	{
			if(collision.collider.tag=="ball") // when ball in Gutter Message appeared for gutter ball
		{

						Msgbg.SetActive (true);
						IngameGutterMsg.SetActive (true);
						StartCoroutine (WaitforMessageFalse());
						print ("gutter ind ball destroyed");
						Destroy (collision.collider.gameObject,1.3f);
						StartCoroutine(WaitForScore());
				} 

		}

	IEnumerator WaitForScore()
	{
				yield return new WaitForSeconds (2f);
				Score_Panel.SetActive (true);
				PlayerPrefs.SetInt ("PinCount", 0);
				
		}
	IEnumerator WaitforMessageFalse()
	{
		yield return new WaitForSeconds(1.4f);
		Msgbg.SetActive(false);
		IngameGutterMsg.SetActive(false);
	}
}
