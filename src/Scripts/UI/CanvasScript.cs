using UnityEngine;

public class CanvasScript : MonoBehaviour 
{
	public GameObject preload;
	private GameObject preloadPref;

	// Use this for initialization
	void Start () 
	{
		preloadPref=Instantiate(preload) as GameObject;

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
