/*
 * Quit button handler that loads "Menu_Scene".
 */
using UnityEngine;

public class TournamentOverQuit : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnQuitClick () {
		Application.LoadLevel ("Menu_Scene");
	}
}
