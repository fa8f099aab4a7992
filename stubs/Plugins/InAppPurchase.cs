// Stand-in for the billing service: every purchase answers unpaid, so nothing is credited.
// Only a test's own call may set it paid; then it credits what the name says.
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
	/// <summary>The store's answer; false (unpaid) unless a test sets it.</summary>
	public static bool paid;

	public void BuyRemoveAds() { if (paid) PlayerPrefs.SetInt("NOADS", 1); }
	public void Buy5000Coins() { Credit(5000); }
	public void Buy25000Coins() { Credit(25000); }
	public void Buy60000Coins() { Credit(60000); }
	void Credit(int coins)
	{
		if (paid) PlayerPrefs.SetInt("TotalCoinsGet", PlayerPrefs.GetInt("TotalCoinsGet") + coins);
	}
}
