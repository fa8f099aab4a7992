/*
 * Each time this object is enabled, it shows one of six loading tips in text1, picked at random;
 * the integer Random.Range excludes tips.Length, so any index from 0 to 5 can come up.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour 
{
	public Text text1;
	private string[] tips = new string[6]{"Use weighted balls for more power.","Control ball curve by gently moving the joystick.","The Hall of Fame Leaderboards track your performance against real world wide players!","Help your nation take the top spot in the Hall of Fame!","Play often to earn more credits and unlock special rooms.","Get extra credits by completing all Objectives and Achievements."};

	// Use this for initialization
	void OnEnable () 
	{
		text1.text = tips[Random.Range(0, tips.Length)];
	}
}
