// Stand-in for the Unity Ads rewarded-video button (ad service): no ad is shown and nothing is rewarded.
using UnityEngine;

public class UnityAdsRewardedButton : MonoBehaviour
{
	/// <summary>How often a video was asked for.</summary>
	public int shown;
	public void ShowVideo() { shown++; }
}
