/*
 * Holds the game's audio clips and has one public method per clip, each playing it once through
 * this object's AudioSource with PlayOneShot, so overlapping calls layer instead of cutting each
 * other off. Other scripts reach it by finding the object named SoundManager.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{

	public AudioClip butonsound;
	public AudioClip BallThorw;
	public AudioClip BallThorwOne;
	public AudioClip PinFall;
	public AudioClip allpin;
	public AudioClip slidesound;

	public AudioClip GutterSound;
	public AudioClip ClapSound;
	public AudioClip Strike;
	public AudioClip MessageClick;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void buttonClick()
	{
		audio.PlayOneShot(butonsound);
	}

	public void BallThrowSound()
	{
		audio.PlayOneShot(BallThorw);
	}

	public void BallThrowSoundOne()
	{
		audio.PlayOneShot(BallThorwOne);
	}

	public void PinFallSound()
	{
		// A volume scale of 1 matches PlayOneShot's default.
		audio.PlayOneShot(PinFall,1f);
	}

	public void MorePinFallSound()
	{
		audio.PlayOneShot (allpin);
	}

	public void SlidingSound()
	{
		audio.PlayOneShot(slidesound);
	}

	public void GutterClickSound()
	{
		audio.PlayOneShot(GutterSound);
	}

	public void ClapingSound()
	{
		audio.PlayOneShot(ClapSound);
	}

	public void StrikeSound()
	{
		audio.PlayOneShot(Strike);
	}

	public void AlertTone()
	{
		audio.PlayOneShot(MessageClick);
	}
}
