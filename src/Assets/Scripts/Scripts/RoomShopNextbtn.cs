/*
 * Each frame, a forward ray from this object that hits a RoomCenter-tagged collider within 50
 * units stores index as UnlockRoomNo and sets the next button and both arrows for that room.
 */
using UnityEngine;

public class RoomShopNextbtn : MonoBehaviour 
{
	private RaycastHit hit;
	public GameObject NextButton;

	public int index;
	public GameObject priviousArrow;
	public GameObject NextArrow;

	void Start () 
	{
		// Marks room 1 as clicked, so its next button shows.
		PlayerPrefs.SetInt("click"+1+"Room",1);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Physics.Raycast(transform.position,Vector3.forward,out hit,50) && hit.collider.tag=="RoomCenter")
		{
			PlayerPrefs.SetInt("UnlockRoomNo",index);
			ArrowActiveCondition();
			if(PlayerPrefs.GetInt("click" + index+"Room")>0)
			{
				NextButton.SetActive(true);
			}
			else
			{
				NextButton.SetActive(false);
			}
		}

	}

	void ArrowActiveCondition()
	{
		if(index==4)
		{
			NextArrow.SetActive(false);
		}
		else
		{
			NextArrow.SetActive(true);
		}
		if(index==1)
		{
			priviousArrow.SetActive(false);
		}
		else
		{
			priviousArrow.SetActive(true);
		}
	}
}
