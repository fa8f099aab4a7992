/*
 * Records knocked-down pins in ten PlayerPrefs slots and shows them on ten UI images. When this
 * pin touches the ground, it destroys the pin, counts the fall and marks its slot. Touching the
 * ball plays a sound and spawns one shared blast.
 */
using UnityEngine;

public class PinfallCount : MonoBehaviour {

	GameObject BaseSecond,BaseFirst;

	public Sprite[]	PinUP_DownImage;
	
	bool isHit,Fall;

	int PinCounter;

	public GameObject pinblast;

	void Start () 
	{
		// "PC" gates the blast, so only the first ball contact after a reset spawns pinblast.
		PlayerPrefs.SetInt ("PC",0);
		for (int i = 1; i < 11; i++) {
			
			PlayerPrefs.SetInt("PinFallSet" + i, 0);
			
			GameObject.Find("Image" + i).GetComponent<UnityEngine.UI.Image>().sprite = PinUP_DownImage[0];
			
		}
	}
	
	
	void Update () {
		
	
		
	}

	

	void OnTriggerEnter(Collider other){
		

		// Fall keeps a second ground trigger from counting the pin twice before Destroy takes
		// effect.
		if (other.collider.tag == "Ground" && !Fall) {

			Fall=true;
			Destroy(gameObject);
			Destroy(gameObject.transform.parent.gameObject, 4);


			// The slot key uses the parent's name, so only parents named "1" to "10" match the
			// image loop.
			PlayerPrefs.SetInt ("PinFallSet" + gameObject.transform.parent.name, 1);

			PlayerPrefs.SetInt("PinCount", (PlayerPrefs.GetInt("PinCount") + 1));
						Destroy (GameObject.Find ("PinShadow"+gameObject.transform.parent.name), 1);

		
			for (int i = 1; i < 11; i++) {
				
				if (PlayerPrefs.GetInt("PinFallSet" + i) > 0) {
					
					GameObject.Find("Image" + i).GetComponent<UnityEngine.UI.Image>().sprite = PinUP_DownImage[1];
				}
			}
			
		} 

		if(other.collider.tag=="ball"){
			if(PlayerPrefs.GetInt("PC")<1){

			 	Instantiate(pinblast);
			 	PlayerPrefs.SetInt("PC",1);
			}
	

			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PinFallSound ();
			PlayerPrefs.SetInt("BallTouch",1);
		}

		

	}


	void OnCollisionEnter(Collision collision) 
	{
		if(collision.collider.tag == "pin" ||collision.collider.tag=="ball") {
			
			// The pin keeps its current speed but is redirected away from the contact point.
			Vector3 direction = (transform.position-collision.contacts[0].point).normalized;
			rigidbody.velocity = direction * rigidbody.velocity.magnitude ;
			
		}
	}






}
