using UnityEngine;

public class TwoPlayerSound : MonoBehaviour {
    public AudioClip startsound;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void startgamesound()
    {
        audio.PlayOneShot(startsound);
    }
}
