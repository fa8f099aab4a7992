/*
 * Spawns a flat, rotated copy of ShadowPin and, every frame, keeps it under this object's x and z.
 * Its height is fixed in the GamePlay scene and otherwise set from the saved room number.
 */
using UnityEngine;

public class PinShadow : MonoBehaviour {
	
	public GameObject ShadowPin;
	
	GameObject Shadow;
	 float shadowYPos;
	
	
	void Start () {
		
		Shadow =Instantiate(ShadowPin,new Vector3(0,0.151f,0),Quaternion.Euler(90,0,0)) as GameObject;
		// PinfallCount finds and destroys the shadow by this same "PinShadow" prefix plus a name.
		Shadow.name="PinShadow"+gameObject.name;
	}
	
	void Update () {
		if (Shadow != null)
		{
			if(Application.loadedLevelName=="GamePlay")
			{
				shadowYPos= -0.003f;
			}
			else
			{
				shodwHight();
			}
			Shadow.transform.position = new Vector3(transform.position.x, shadowYPos, transform.position.z);
		}
	}
	


	void shodwHight()
	{
		int noRoom = PlayerPrefs.GetInt("UnlockRoomNo");
		// Room numbers outside 0 to 4 leave shadowYPos unchanged: 0 at first, or the last value
		// set.
		switch (noRoom)
		{
			
		case 0:
			shadowYPos=0.164f;
			break;
			
		case 1:
			shadowYPos=0.164f;
			break;
			
		case 2:
			shadowYPos=0.007f;
			break;
		case 3:
			shadowYPos=0.031f;
			break;
		case 4:
			shadowYPos=0.033f;
			break;
			
			
			
		}	}
}
