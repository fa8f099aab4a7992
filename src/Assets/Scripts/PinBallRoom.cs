/*
 * Picks the pin texture and the room prefab from unlock values in PlayerPrefs each time the object
 * is enabled. The texture is set on the shared pinMaterial, so every renderer that uses that
 * material changes with it.
 */
using UnityEngine;

public class PinBallRoom : MonoBehaviour {
	public Material pinMaterial;

	public GameObject room1,room2,room3,parentRoom,room4;
	
	public Texture[] pinTexture;


	void OnEnable()
	{
		int pinNumber = PlayerPrefs.GetInt("UnlockPin");
		// UnlockPin values 2 to 6 select pinTexture[1] to [5]. Any other value, including the
		// unset 0, uses pinTexture[0].
		switch (pinNumber)
		{

		case 2:
			pinMaterial.mainTexture = pinTexture[1];
			break;
		case 3:
			pinMaterial.mainTexture = pinTexture[2];
			break;
		case 4:
			pinMaterial.mainTexture = pinTexture[3];
			break;
		case 5:
			pinMaterial.mainTexture = pinTexture[4];
			break;
		case 6:
			pinMaterial.mainTexture = pinTexture[5];
			break;
			
		default:
			pinMaterial.mainTexture = pinTexture[0];
			break;
			
		}
		// The tutorial always uses room1 and the default texture, while the GamePlay scene gets no
		// room here.
		if(Application.loadedLevelName=="Tutorial")
		{
			GameObject room2 =Instantiate (room1) as GameObject;
			room2.transform.parent= parentRoom.transform ;
			pinMaterial.mainTexture = pinTexture[0];
		}
		else if(Application.loadedLevelName!="GamePlay")
		{

			RoomPrefeb ();
		}
	}

	void RoomPrefeb()
	{
		
		
		int noRoom = PlayerPrefs.GetInt("UnlockRoomNo");
		// Both 0 and 1 give room1, and values outside 0 to 4 add no room.
		switch (noRoom)
		{
			
		case 0:
		case 1:
			GameObject roomObject1 =Instantiate (room1) as GameObject;
			roomObject1.transform.parent= parentRoom.transform ;
			break;
			
		case 2:
			GameObject roomObject2 =Instantiate (room2) as GameObject;
			roomObject2.transform.parent= parentRoom.transform ;
			break;
			
		case 3:
			GameObject roomObject3 =Instantiate (room3) as GameObject;
			roomObject3.transform.parent= parentRoom.transform ;
			break;
		case 4:
			GameObject roomObject4 =Instantiate (room4) as GameObject;
			roomObject4.transform.parent= parentRoom.transform ;
			break;
			
			
		}	}

}
