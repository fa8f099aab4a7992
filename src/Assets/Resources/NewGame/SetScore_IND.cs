/*
 * Puts up to four strings, in order, into the Text of the first four children, skipping any child
 * without a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScore_IND : MonoBehaviour 
{
	public void userData(string first, string second, string third, string fourth)
	{
		string[] values = new string[4]{first, second, third, fourth};
		for(int i=0; i<values.Length && i<transform.childCount; i++)
		{
			Text text = transform.GetChild(i).GetComponent<Text>();
			if(text)
				text.text = values[i];
		}
	}
}
