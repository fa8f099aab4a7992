/*
 * Switches shop screens: each click handler starts the same coroutine, which plays the click sound
 * on the scene's SoundManager, waits 0.3 seconds, creates a copy of the chosen prefab and then
 * destroys this menu object.
 */
using UnityEngine;
using System.Collections;

public class ShopMenuScript : MonoBehaviour
{
	public GameObject mainMenu, ballShop, pinsShop, roomShop, trailsShop, powerShop, coinsShop;

	public void ballClick()
	{
		StartCoroutine(open(ballShop));
	}

	public void pinsClick()
	{
		StartCoroutine(open(pinsShop));
	}

	public void roomClick()
	{
		StartCoroutine(open(roomShop));
	}

	public void trailsClick()
	{
		StartCoroutine(open(trailsShop));
	}

	public void powerClick()
	{
		StartCoroutine(open(powerShop));
	}

	public void coinsClick()
	{
		StartCoroutine(open(coinsShop));
	}

	public void backClick()
	{
		StartCoroutine(open(mainMenu));
	}

	IEnumerator open(GameObject menu)
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().buttonClick();
		// WaitForSeconds counts scaled time, so with a timeScale of 0 the switch never happens.
		yield return new WaitForSeconds(0.3f);
		Instantiate(menu);
		Destroy(gameObject);
	}
}
