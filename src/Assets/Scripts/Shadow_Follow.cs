using UnityEngine;

public class Shadow_Follow : MonoBehaviour {

	Transform shadow ;
	// Use this for initialization
	void Start () {

		shadow=GameObject.Find("shadow").transform;
	}
	
	// Update is called once per frame
	void Update () {
		shadow.transform.position =new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
	
	}
}
