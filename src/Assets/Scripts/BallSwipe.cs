/*
 * Controls a thrown bowling ball. Update buffers the mouse release and touches each frame, and
 * FixedUpdate uses them to aim the ball sideways and launch it once, then clears the buffers. The
 * launch force is built from the PlayerPrefs slider value and the unlocked ball. After launch the
 * rotaton flag spins the ball and blocks a second throw, while BallJoyStcik steers it sideways.
 * Trigger and collision handlers flag AI curve zones and gutters, and BallSpin_AiCatogry picks one
 * of three drift behaviours from the stored AI skill value; GUIManager toggles isBallReadyswipe to
 * pause throwing input.
 */
using System;
using UnityEngine;
using System.Collections;

public class BallSwipe : MonoBehaviour {

	/// <summary>
	/// Base throw force for the selected ball, refreshed from UnlockBall every physics step; an
	/// UnlockBall outside 1 to 7 leaves the previous value, initially 0.
	/// </summary>
	private float force;
	private float factorvalue;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Ray ray;
	private RaycastHit hit;
	private bool isBallTouch;
	[HideInInspector]
	public bool isBallReadyswipe=true;
	private int i;
	public GameObject shadowPrefeb;
	private GameObject shadow;

	private Vector3 mUp;
	private Vector3 mDown;
	private Vector3 pos;
	
	[HideInInspector]
	public bool isPlaneTOuchSwipe;
	
	public Joystick joyStickRight;
	
	[HideInInspector]
	public bool isGutterTouch;
	
	private bool S_left;
	private bool S_right;
	
	/// <summary>
	/// True while the ball is inside an AICurve trigger and for 1.5 seconds after leaving it; gates
	/// all three AI drift methods.
	/// </summary>
	private bool isenter;

	/// <summary>
	/// Set on launch; blocks further throws and makes FixedUpdate spin the ball every step.
	/// </summary>
	private bool rotaton;
	/// <summary>
	/// Input is captured in Update and drained at the end of FixedUpdate, so a release or touch
	/// seen in a frame between physics steps is not lost; when several physics steps run in one
	/// frame, only the first sees it.
	/// </summary>
	private bool isMouseUp;
	private ArrayList touches = new ArrayList();
	void Start () {

	}

	void FindJoyStickToScene()
	{
		if (Application.loadedLevelName == "AIChallengeMode") {
						int playerTurn = PlayerPrefs.GetInt ("PlayerTurn");
						if (playerTurn % 2 != 0) {
								GameObject rightJoystick = GameObject.FindGameObjectWithTag ("RightJoystick");
								joyStickRight = rightJoystick.GetComponent<Joystick> ();
						}
				} else {
						GameObject rightJoystick = GameObject.FindGameObjectWithTag ("RightJoystick");
						joyStickRight = rightJoystick.GetComponent<Joystick> ();
				}

	}

    void OnEnable()
    {
        PlayerPrefs.SetInt("BallTouch", 0);

    }
	// Update is called once per frame
	void Update () {
		// While time is paused (timeScale 0) nothing is recorded, and only the first touch of each
		// frame is buffered.
		if (Time.timeScale > 0 && Input.GetMouseButtonUp (0))
			isMouseUp = true;
		if (Time.timeScale > 0 && Input.touchCount > 0)
			touches.Add (Input.GetTouch (0));
	}

	
	/// <summary>
	/// Maps UnlockBall to a base force; any other value, including 0 for a missing key, leaves
	/// force unchanged.
	/// </summary>
	void BallPowerSetToMass() //this method used to How heavier Ball
	{
		
		int unlockBall=PlayerPrefs.GetInt("UnlockBall");
		
		switch(unlockBall)
		{
		case 1:
					force=5700;
			break;
		case 2:
					force=1800;
			break;
		case 3:
					force=3500;
			break;
		case 4:
					force=4450;
			break;
		case 5:
					force=7500;
			break;
		case 6:
					force=8000;
			break;
		case 7:
					force=8400;
			break;
					
		}
		
	}

	void FixedUpdate () {

		if(rotaton && Application.loadedLevelName != "Tutorial")
			transform.Rotate (new Vector3(10,10,10)*Time.deltaTime*50,Space.World);

		// Drift and force refresh run before input handling, so a throw made in this step uses the
		// current UnlockBall force.
		BallSpin_AiCatogry ();
		BallPowerSetToMass ();
		
		if (isBallReadyswipe) {
			// Only in the macOS editor do arrow keys and the mouse drive the ball; Android uses
			// the touch path below.
			if(Application.platform==RuntimePlatform.OSXEditor)  //This Condition in Application is Editor 
			{
				if(!isPlaneTOuchSwipe) // Left and Right Rotation fot Ball
				{
					float playerSpeed = 0;
					Vector3 v_ballNew = transform.position;   
					if (Input.GetKey(KeyCode.LeftArrow)) {             
						// Nudging only works while x lies inside about -61.62 to -59.9; e.g. from
						// x = -60.5 one left step moves to -60.518, and the checks use the old
						// position, so a step can end just past a limit.
						if (gameObject.transform.position.x<=-59.9f) 
						{
							if(gameObject.transform.position.x>-61.62f){	
								playerSpeed -= 0.018f; 
								v_ballNew.x = v_ballNew.x + playerSpeed;	
								transform.position = v_ballNew;
								transform.Rotate (new Vector3(0,0,10)*Time.deltaTime*15,Space.World);
							}
						}
					}
					
					if (Input.GetKey(KeyCode.RightArrow)) {		
						if (gameObject.transform.position.x<=-59.94f) {
							if(gameObject.transform.position.x>-61.63f){
								playerSpeed += 0.018f;
								v_ballNew.x = v_ballNew.x + playerSpeed;
								transform.position = v_ballNew;
								transform.Rotate (new Vector3(0,0,-10)*Time.deltaTime*15,Space.World);
							}
						}
					}
				}
				
				if (Input.GetMouseButtonDown (0)) {
					
					mDown = Input.mousePosition;//Down touch Position Given
					
				} //For Drage or swipe the Ball and pos
				
				// Launch needs a buffered release, unpaused time and no earlier launch.
				if (isMouseUp && Time.timeScale>0 && !rotaton) {

					GameObject.Find ("SoundManager").GetComponent<SoundManager> ().BallThrowSoundOne ();
					rigidbody.useGravity=true; // get gravity power
					int sliderValue=PlayerPrefs.GetInt("PowerSliderValue"); // set slider Power equal to Ball force power
					if(sliderValue>5)  //if power greater than 5 and then Lateral drag increase in Ball
					{
						gameObject.rigidbody.drag=0.1f;
					}
					
					// Example: slider value 8 with UnlockBall 1 gives 8*450 + 5700 = 9300 along
					// the ball's local forward axis.
					float power=sliderValue*450+force; //Use for Ball speed control  through Slider
					rigidbody.AddRelativeForce (Vector3.forward*power); // Now force and speed add in Ball through ball power and Slider
					// GameObject.Find returns only active objects, so the button and slider must
					// still be active at launch.
					GameObject.Find("BallChangeButton").SetActive(false);
					GameObject.Find("PowerSlider").SetActive(false);

					rotaton=true;
					
				}
				if(rotaton)
				transform.Rotate (new Vector3(10,10,10)*Time.deltaTime*50,Space.World);

			}
		
			// A touch throw needs a touch that begins on a collider tagged ball and ends on one
			// tagged touchplan, each found with a 1000-unit raycast from the main camera.
			if(Application.platform==RuntimePlatform.Android)   //This is  for Mobile enviroment Habit
			foreach(Touch touch in touches)
			{
				
				if(touch.phase==TouchPhase.Began) // Hold the touch on Ball 
				{
					ray=Camera.main.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit ,1000))
					{
						if(hit.collider.tag=="ball"){
							firstPressPos = new Vector2(touch.position.x,touch.position.y);
							mDown=touch.position;
							
							isBallTouch=true;
						}
					}
				}
					
				// isBallTouch is cleared on any ended touch after a ball press, so a release off
				// the touchplan cancels that attempt and a new press on the ball is needed.
				if(touch.phase==TouchPhase.Ended && isBallTouch && !rotaton)
				{
					isBallTouch=false;
					
					ray=Camera.main.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit ,1000))
					{
						if(hit.collider.tag=="touchplan"){
							
							
						GameObject.Find ("SoundManager").GetComponent<SoundManager> ().BallThrowSoundOne ();
						secondPressPos = new Vector2(touch.position.x,touch.position.y); // Think as a Drage Angle
						currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
						currentSwipe.Normalize();

						rigidbody.useGravity=true; //add gravity with ball
							
						int powerValue=PlayerPrefs.GetInt("PowerSliderValue");
						// Values above 8 are 9 or 10, reachable only when UnlockPower lets the
						// slider reach 1; they lower drag and change the sphere collider radius.
						if(powerValue>8)
						{
							gameObject.rigidbody.drag=0.09f;
							gameObject.GetComponent<SphereCollider>().radius = 0.152f;
							
						}
						float power=powerValue*450+force;
						rigidbody.AddRelativeForce (Vector3.forward*power); // add force and Power from slider and ball

						gameObject.transform.Rotate (new Vector3(20,0,0)*Time.fixedDeltaTime*15,Space.World);
						
						GameObject.Find ("PowerSlider").SetActive (false); //After throw disable Slider
						// Switches BallJoyStcik from shifting position to steering the moving
						// ball.
						isPlaneTOuchSwipe=true; 
						GameObject.Find("BallChangeButton").SetActive(false);

						rotaton=true;

						}
					}
					
				}
				
			}
			
		}
		// Drained on every step so each buffered event is handled once, even while
		// isBallReadyswipe is false.
		isMouseUp = false;
		touches.Clear ();
		BallJoyStcik (); //Called For Ball Rotation from Mobile Joystick

	}
	/// <summary>
	/// Reads the right joystick's horizontal axis. Before a touch throw it shifts x within the same
	/// bounds as the arrow keys. Afterwards it adds sideways and a little forward velocity scaled
	/// by the fixed step; e.g. with a 0.02 s step, each held step adds 0.04 sideways and 0.01
	/// forward.
	/// </summary>
	void BallJoyStcik()
	{
		float playerSpeed = 0;
		float value =  TouchControlsKit.InputManager.GetAxis ("rightJoystick", "Horizontal");
		if(!isPlaneTOuchSwipe)
		{
			Vector3 v_ballNew = transform.position;   
			if (value<0) {             
				if (gameObject.transform.position.x<=-59.9f) 
				{
					if(gameObject.transform.position.x>-61.62f){	
						playerSpeed -= 0.018f; 
						v_ballNew.x = v_ballNew.x + playerSpeed;	
						transform.position = v_ballNew;
						transform.Rotate (new Vector3(0,0,10)*Time.fixedDeltaTime*15,Space.World);
					}
				}
			}
			
			if (value>0) {		
				if (gameObject.transform.position.x<=-59.94f) {
					if(gameObject.transform.position.x>-61.63f){
						playerSpeed += 0.018f;
						v_ballNew.x = v_ballNew.x + playerSpeed;
						transform.position = v_ballNew;
						transform.Rotate (new Vector3(0,0,-10)*Time.fixedDeltaTime*15,Space.World);
					}
				}
			}
		}
		else if(isPlaneTOuchSwipe)
		{
			if(value<0)
			{
				float velocity=2.0f;
				gameObject.rigidbody.velocity += Vector3.left * Time.fixedDeltaTime *velocity;
				gameObject.rigidbody.velocity += Vector3.forward * Time.fixedDeltaTime *0.5f;
			
			}
			if(value>0)
			{
				float velocity=2.0f;
				gameObject.rigidbody.velocity += Vector3.right * Time.fixedDeltaTime *velocity;
				gameObject.rigidbody.velocity += Vector3.forward * Time.fixedDeltaTime *0.5f;
		
			}

		}
	}
	/// <summary>
	/// Hitting FinishLine removes the ball object; a Gutter hit only raises isGutterTouch.
	/// </summary>
	void OnCollisionEnter (Collision collision)
	{
		
		if(collision.collider.tag=="FinishLine") //ball destroy And Score Calculated
		{

			Destroy(gameObject);
		}
		if(collision.collider.tag=="Gutter") // When ball in gutter ball slowly down and message ' gutter ball' coming
		{	
			isGutterTouch=true;
		}
	}

	//To Controll Ball According side Object


	void OnTriggerEnter (Collider other)
	{
		// Each entry into an AICurve trigger draws 0, 1 or 2 (the integer Random.Range excludes
		// its upper bound) and stores it for BallSpin_DumbAI.
		if(other.GetComponent<Collider>().tag=="AICurve")
		{
			isenter=true;
			int randomAi = UnityEngine.Random.Range(0,3);
			PlayerPrefs.SetInt("isenterball",randomAi);
		}
	}

   void OnTriggerExit (Collider other)
	{
		if(other.GetComponent<Collider>().tag=="AICurve")
		{
			// A coroutine started by an earlier exit keeps running, so re-entering within 1.5 s
			// can still see isenter cleared by it.
			StartCoroutine(WaitForEnterFalse());
		}
	}

	IEnumerator WaitForEnterFalse()
	{
		yield return new WaitForSeconds(1.5f);
		isenter=false;
	}


	/// <summary>
	/// Draws 0 and 1 both push left and 2 pushes right, so two of the three outcomes curve the ball
	/// left.
	/// </summary>
	void BallSpin_DumbAI()
	{
			if(isenter)
			{
				int randomAi = PlayerPrefs.GetInt("isenterball");
				float value = 1.5f;
						switch(randomAi)
						{
								case 0:
									rigidbody.velocity += Vector3.left * Time.fixedDeltaTime *value;
									break;
								case 1:
									rigidbody.velocity += Vector3.left * Time.fixedDeltaTime *value;
									break;
								case 2:
									rigidbody.velocity += Vector3.right * Time.fixedDeltaTime *value;
									break;
						}
			}
	}
	
	
	/// <summary>
	/// Moves the ball 4.5% of the remaining distance toward the first object tagged pin each step,
	/// on all three axes, plus a tiny forward force; e.g. 1.0 unit away becomes 0.955.
	/// </summary>
	void BallSpin_SuperSmartAI() //This is Ball Always go to Center When emplment
	{
		if(isenter)
		{
			Vector3 centreplace=GameObject.FindGameObjectWithTag ("pin").transform.position;
			Vector3 valueOfVector=gameObject.transform.position;
			gameObject.transform.position = Vector3.Lerp(valueOfVector,centreplace,0.045f);
			rigidbody.AddRelativeForce (Vector3.forward*0.2f);

		}
	}
	
	/// <summary>
	/// Same pull at 2.5% per step; after 10 steps about 78% of the gap remains (0.975^10).
	/// </summary>
	void BallSpin_SuperAI()//This is Ball Always go to Center When emplment
	{
		if(isenter)
		{
			Vector3 centreplace=GameObject.FindGameObjectWithTag ("pin").transform.position;
			Vector3 valueOfVector=gameObject.transform.position;
			gameObject.transform.position = Vector3.Lerp(valueOfVector,centreplace,0.025f);
			rigidbody.AddRelativeForce (Vector3.forward*0.2f);
			
		}
	}
	
	
	/// <summary>
	/// AISkilValue 30–50 selects the random drift, 51–70 the weaker pull and 71–95 the stronger
	/// pull; any other value, including 0 for a missing key, applies no drift.
	/// </summary>
	void BallSpin_AiCatogry()
	{
		int ai_value=PlayerPrefs.GetInt("AISkilValue");
		
		if(ai_value>=30 && ai_value<=50)
		{
			BallSpin_DumbAI();
		}
		else if(ai_value>=51 && ai_value<=70)
		{
			BallSpin_SuperAI();
		}
		else if(ai_value>=71 && ai_value<=95)
		{
			BallSpin_SuperSmartAI();
		}

	}
	
}
