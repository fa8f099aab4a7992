/*
 * Runs a chase camera for the thrown ball. While following, LateUpdate places the camera distance
 * units behind the ball's yaw, at the ball's height plus height, both damped each frame. Once z
 * passes 22.5 it backs off at one unit per second until z drops below 21, then disables itself.
 */
using UnityEngine;
using System.Collections;

public class SmoothFollowCSharp : MonoBehaviour {
	Transform target;
	public bool returning;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	

	void Start () {
	}
	
	/// <summary>
	/// Each follow starts from a fixed spot. The ball clone must already exist here, and
	/// _GameManager enables this only after spawning it.
	/// </summary>
	void OnEnable () {
			gameObject.transform.position=new Vector3(-60.76f,0.96f,-6.96f);
									target = GameObject.Find("BowlingBall(Clone)").transform;
									returning = false;
	}

	IEnumerator WaitForTargetBall () {
		yield return new WaitForSeconds (1.5f);
				target = GameObject.Find ("BowlingBall(Clone)").transform;
	}

	void LateUpdate () {
		
		if (gameObject.transform.position.z > 22.5) {
						returning = true;
						transform.Translate (-Vector3.forward * Time.deltaTime);
				} else if (gameObject.transform.position.z < 21 && returning) {
					gameObject.GetComponent<SmoothFollowCSharp> ().enabled = false;	
				} else if (returning) {
						transform.Translate (-Vector3.forward * Time.deltaTime);
				} else if (gameObject.transform.position.z < 22.5 && !returning && target != null) {

				// Calculate the current rotation angles

				float wantedRotationAngle = target.eulerAngles.y;

				float wantedHeight = target.position.y + height;

				float currentRotationAngle = transform.eulerAngles.y;

				float currentHeight = transform.position.y;

				// Damping is a per-frame fraction: heightDamping 2 at 60 fps closes about 3% of
				// the gap each frame.
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		

				 currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
				// Convert the angle into a rotation

				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				
				// Set the position of the camera on the x-z plane to:
				
				// distance meters behind the target

				transform.position = target.position;

				transform.position -= currentRotation * Vector3.forward * distance;
				

				// Set the height of the camera
				
				transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);

				}
		}
}
