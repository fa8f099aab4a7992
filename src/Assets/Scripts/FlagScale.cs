/*
 * Enlarges this flag while a forward raycast of up to 150 units hits a "CubeObject" collider,
 * stores its index under FLAGCOUNT and shows the next button with the fitting arrows; with no hit,
 * the scale and growth value return to 1.
 */
using UnityEngine;

public class FlagScale : MonoBehaviour 
{
	public int index;


	public GameObject NextButton;
	public GameObject prev;
	public GameObject next;
	public GameObject ProfileMenu;

	private RaycastHit hit;

	private  float Count = 1f;
	
	// Use this for initialization
	void Start () 
	{
		

	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(Physics.Raycast(transform.position, Vector3.forward, out hit, 150))
		{
			
			if (hit.collider.tag == "CubeObject")
			{
				Scale();
				PlayerPrefs.SetInt("FLAGCOUNT",index);
				NextButton.SetActive(true);
				ArrowActiveCondition();
			}
			else
			{
				NextButton.SetActive(false);
			}
		}
		else
		{
			Count = 1f;
			gameObject.transform.localScale = Vector3.one;
		}
		
	}
	void  ArrowActiveCondition()
	{
		if(index == 50)
			next.SetActive(false);
		else 
			next.SetActive(true);

		if(index == 1)
			prev.SetActive(false);
		else 
			prev.SetActive(true);
	}
	void Scale()
	{
		
		Count += Time.smoothDeltaTime;
		// Count grows by frame time until capped, so going from 1 to 1.25 takes about a quarter
		// second.
		if(Count > 1.25f)
		{
			
			Count = 1.25f;
			
		}
		gameObject.transform.localScale = new Vector3(Count,Count,Count);
	}
}
