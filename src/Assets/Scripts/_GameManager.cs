/*
 * Sets up each ball in single-player play. Start spawns the room for "CurrentTourney", indexed
 * from 1. Each enable shows the HUD, starts the counters at 1 on first run and re-racks or
 * repositions the pins by round parity. After 1 s it spawns a ball with trail, texture and mass,
 * turns the camera follow on and adds the touch control canvas. SliderActivity disables this
 * component when a throw ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _GameManager : MonoBehaviour {
	public GameObject PinSetPrefeb;
	public GameObject BallPrefeb;
	int RoundCount;
	int FrameCount;
	int PinsCounting;
	int count;
	public GameObject pause;
	public Material BtnHigh;
	public Texture[] ballTexture;
	public GameObject[] ballTrailPrefeb;
	public GameObject PinFalCountPanle;

	public GameObject pauseButton;
	GameObject ball;

	public GameObject[] CountryRoomForBowling;
	public GameObject BallControlerCanvasPanle; 
	public GameObject SoundManager;
	public GameObject mainCam;
	void Start()
	{
		int tourneyID = PlayerPrefs.GetInt ("CurrentTourney");
		GameObject CountryRoom= Instantiate (CountryRoomForBowling [tourneyID-1]) as GameObject;

	}
	void OnEnable () {
				PinFalCountPanle.SetActive (true);
				pauseButton.SetActive (true);

				// FrameCount is 0 only before its first load, so the counters reset once per
				// component instance.
				if (FrameCount <= 0) {
						PlayerPrefs.SetInt ("FrameCounter", 1);
						PlayerPrefs.SetInt ("RoundCounter", 1);
				}

				RoundCount = PlayerPrefs.GetInt ("RoundCounter");
				FrameCount = PlayerPrefs.GetInt ("FrameCounter");
		
				OnStartCall ();
		}

		void Update () {

		}

	public void Strike () {
		GameObject[] pin = GameObject.FindGameObjectsWithTag ("pin");
		foreach (GameObject X in pin) {	
			X.transform.rotation = Quaternion.Euler(2,0,0);
			
		}
	}

	void OnStartCall () {
		// Past round 19, each strike flag at 19 or 20 adds one to the local count, which flips its
		// parity. For example, round 20 with only the 19 flag becomes 21, which is odd, so a fresh
		// rack is set.
		if (RoundCount > 19 && PlayerPrefs.GetInt ("StrikeIndication" + 19) > 0) {
			RoundCount = RoundCount + 1;
		} if (RoundCount > 19 && PlayerPrefs.GetInt ("StrikeIndication" + 20) > 0) {
			RoundCount = RoundCount + 1;
		}
		// Odd rounds replace the pins and their ten shadows. Even rounds move the standing set
		// back into place and zero "PC".
		if (RoundCount % 2 != 0) {
			Destroy (GameObject.Find ("Bowling_AllPin2(Clone)"));
			for(int i=1;i<11;i++) {
				Destroy (GameObject.Find ("PinShadow"+i));
			}
			GameObject temp = Instantiate (PinSetPrefeb) as GameObject;
			
		}else {
						GameObject.Find ("Bowling_AllPin2(Clone)").transform.position=new Vector3(-61.189f,0.773f, 24.848f);
						PlayerPrefs.SetInt("PC",0);
				}
		StartCoroutine (WaitForBall ());
		
	}

	IEnumerator WaitForBall () {
		yield return new WaitForSeconds (1f);
		Destroy (GameObject.Find ("shadow(Clone)"));
		Destroy (GameObject.Find ("BowlingBall(Clone)"));
		
		ball = (GameObject)Instantiate (BallPrefeb);
		// Enabled after the ball exists, because SmoothFollowCSharp finds it in OnEnable.
		mainCam.GetComponent<SmoothFollowCSharp>().enabled=true;							
		pauseButton.GetComponent<Button>().interactable=true;

		int trailCount =PlayerPrefs.GetInt("UnlockTrail");
		// "UnlockTrail" is 1-based. The trail is parented to the ball so it moves with it.
		GameObject ballTrail=Instantiate(ballTrailPrefeb[trailCount-1]) as GameObject;
		ballTrail.transform.parent=ball.transform;
		Destroy (GameObject.Find ("_TouchManagerUgui(Clone)"));
		
		Instantiate (BallControlerCanvasPanle);
		BallMassAndTexture ();
	}
	/// <summary>
	/// Maps "UnlockBall" 1–7 to texture n−1 and masses 12, 6, 8, 10, 14, 15 and 16. Any other value
	/// uses ball 1, e.g. 3 gives texture 2 and mass 8.
	/// </summary>
	void BallMassAndTexture () {
		int ballCount= PlayerPrefs.GetInt("UnlockBall");
			switch (ballCount) {
			case 1: ball.renderer.material.mainTexture = ballTexture[0];
				ball.rigidbody.mass=12;		break;
			case 2: ball.renderer.material.mainTexture = ballTexture[1];
				ball.rigidbody.mass=6;		break;
			case 3: ball.renderer.material.mainTexture = ballTexture[2];
				ball.rigidbody.mass=8;		break;
			case 4: ball.renderer.material.mainTexture = ballTexture[3];
				ball.rigidbody.mass=10;		break;
			case 5: ball.renderer.material.mainTexture = ballTexture[4];
				ball.rigidbody.mass=14;		break;
			case 6: ball.renderer.material.mainTexture = ballTexture[5];
				ball.rigidbody.mass=15;		break;
			case 7: ball.renderer.material.mainTexture = ballTexture[6];
				ball.rigidbody.mass=16;		break;
			default: ball.renderer.material.mainTexture = ballTexture[0];
				ball.rigidbody.mass=12;		break;
			}
	}

			public void OnPauseClick () {
									SoundManager.GetComponent<SoundManager> ().buttonClick ();
									pauseButton.animation.Play ("profile");
									pauseButton.GetComponent<Image> ().material = BtnHigh;

									StartCoroutine (waitPause ());
						}

				/// <summary>
				/// WaitForSeconds uses scaled time, so timeScale is set to 0 last. This is skipped
				/// if the pause panel is already closing.
				/// </summary>
				IEnumerator waitPause () {
										yield return new WaitForSeconds (0.1f);
										SoundManager.GetComponent<SoundManager> ().AlertTone ();
							pause.SetActive (true);
										pauseButton.GetComponent<Image> ().material = null;
										yield return new WaitForSeconds (1f);
										if (!pause.GetComponent<PauseScript>().isClosing) Time.timeScale = 0f;
						}

				/// <summary>
				/// Zeroes per-round keys 0–20, per-frame and AI keys 0–9, and the counters.
				/// </summary>
				void Reset () {
						for (int i=0; i<21; i++) {
								PlayerPrefs.SetInt ("ScoreGetd" + i, 0);
								PlayerPrefs.SetInt ("StrikeIndication" + i, 0);
								PlayerPrefs.SetInt ("SpareIndication" + i, 0);
						}
						for (int i=0; i<10; i++) {
								PlayerPrefs.SetInt ("TotalScore" + i, 0);
								PlayerPrefs.SetInt ("TotalSave" + i, 0);
								PlayerPrefs.SetInt ("AIScore" + i, 0);
								PlayerPrefs.SetString ("AIName" + i, " ");
						}
						PlayerPrefs.SetInt ("LBoard_score", 0);
						PlayerPrefs.SetInt ("PinCount", 0);
						PlayerPrefs.SetInt ("FrameCounter", 0);
						PlayerPrefs.SetInt ("RoundCounter", 0);
				}
		}
