/*
 * Sets the starting state of the game screen. On Start it hides the game-over, timer, pin-count,
 * gutter, HUD, scoreboard and manager objects, shows the start object, and enables the Startscreen
 * component on the object named Manager1, which must exist or the call throws.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Gamescreen : MonoBehaviour {
	
	public GameObject timega, PinfallCount, Gutter, ballposition, PausedButton, PowerSlider, Timer, Scoreboard, manager, startobject, gameroverobject;



	// Use this for initialization
	void Start () {
		gameroverobject.SetActive(false);
		timega.SetActive (false);
		PinfallCount.SetActive (false);
		Gutter.SetActive (false);
		ballposition.SetActive (false);
		PausedButton.SetActive (false);
		PowerSlider.SetActive (false);
		Timer.SetActive (false);
		Scoreboard.SetActive (false);
		manager.SetActive (false);
		startobject.SetActive (true);
		

		GameObject.Find ("Manager1").GetComponent<Startscreen> ().enabled = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
