/*
 * Shared helpers for the shop tests, plus the tests for the hub, the five item shops and the coin
 * shop. Coins, Shown and Unlocked read the saved coin total, a named text and an item's unlocked
 * label. Open gives a player a coin count, clicks one hub button and returns the shop it opened.
 * BuysAndSelects takes one shop through a purchase and then free reselection, and the coin shop
 * tests cover unpaid and paid billing, the free-coin ad and the offline message.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop hub, the five item shops and the coin shop, each opened from the hub as its button does.</summary>
public partial class ShopTests : GameTest
{
	/// <summary>
	/// Coins come from the TotalCoinsGet key, not from any text on screen.
	/// </summary>
	internal static int Coins { get { return PlayerPrefs.GetInt("TotalCoinsGet"); } }
	internal static string Shown(string name) { return Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// An item counts as unlocked when any text under it reads UNLOCKED after trimming, so labels
	/// with trailing spaces still match.
	/// </summary>
	internal static bool Unlocked(string item) { return Find(item).GetComponentsInChildren<Text>().Any(t => t.text.Trim() == "UNLOCKED"); }

	/// <summary>The hub as the main menu's shop button makes it, then one of its shop buttons.</summary>
	internal static T Open<T>(Action<ShopMenuScript> click, int coins) where T : UnityEngine.Object
	{
		ShopScenes.Player(coins);
		click(UnityEngine.Object.Instantiate(ShopScenes.Hub()).GetComponent<ShopMenuScript>());
		Host.Run(0.4f);
		// After 0.4 seconds the hub has given way to the shop, and the first live object of type T
		// is returned.
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>Locked item k asks for its price, Yes takes it, unlocks and selects k; then the owned first item and k are selected free.</summary>
	internal static void BuysAndSelects(Action<int> click, Action yes, string key, int k, int price, int coins)
	{
		// With the ball shop's numbers (k 7, price 5000, 6000 coins), the question names 5000. Yes
		// then leaves 1000 in both the key and the coin text, and the highlight Bg7 shows.
		click(k);
		Host.Run(0.8f);
		Assert.Equal("ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR " + price + " COINS ?", Shown("BuyText"));
		Assert.NotNull(Find("Yes"));
		Assert.Equal(coins, Coins);
		yes();
		Host.Run(0.6f);
		Assert.Null(Find("Warning"));
		Assert.Equal(coins - price, Coins);
		Assert.Equal("" + (coins - price), Shown("Coins"));
		Assert.Equal(k, PlayerPrefs.GetInt(key));
		Assert.True(Unlocked("Item" + k));
		Assert.NotNull(Find("Bg" + k));
		// Item 1 and then item k are clicked again. Both are owned, so no warning appears and the
		// selection moves at no cost, ending on k, which is why Bg1 is gone.
		foreach (int owned in new[] { 1, k })
		{
			click(owned);
			Host.Run(0.8f);
			Assert.Equal(owned, PlayerPrefs.GetInt(key));
			Assert.NotNull(Find("Bg" + owned));
			Assert.Null(Find("Warning"));
		}
		Assert.Null(Find("Bg1"));
		Assert.Equal(coins - price, Coins);
	}

	[Fact]
	public void HubOpensEachShopWhoseBackReturnsToItAndItsBackOpensTheMainMenu()
	{
		ShopScenes.Player(500);
		// The main menu is taken from the hub's own mainMenu reference, so its shop button builds
		// the hub the way play does.
		MainMenu main = UnityEngine.Object.Instantiate(ShopScenes.Hub().GetComponent<ShopMenuScript>().mainMenu).GetComponent<MainMenu>();
		Host.Step();
		main.shopClick();
		Host.Run(0.2f);
		Assert.Null(Find("MainMenuCanvas(Clone)"));
		var shops = new (Action<ShopMenuScript> open, string canvas, Action<GameObject> back)[]
		{
			(h => h.ballClick(), "ShopBallCanvas", g => g.GetComponent<ShopBallScript>().backClick()),
			(h => h.pinsClick(), "ShoppinsCanvas", g => g.GetComponent<ShopPinsScript>().backClick()),
			(h => h.roomClick(), "ShopRoomCanvas", g => g.GetComponent<ShopRoomScript>().backClick()),
			(h => h.trailsClick(), "ShopBallTrailsCanvas", g => g.GetComponent<ShoptrailsballScript>().backClick()),
			(h => h.powerClick(), "ShopBallPowerCanvas", g => g.GetComponent<ShopBallPowerScript>().backClick()),
			(h => h.coinsClick(), "ShopCoinsCanvas", g => g.GetComponent<ShopCoinsScript>().backClick()),
		};
		// Each shop must replace the hub, and its back button must bring the hub back, because the
		// next pass looks the hub up again.
		foreach (var shop in shops)
		{
			GameObject hub = Find("ShopCanvas(Clone)");
			Assert.NotNull(hub);
			shop.open(hub.GetComponent<ShopMenuScript>());
			Host.Run(0.4f);
			Assert.Null(Find("ShopCanvas(Clone)"));
			GameObject opened = Find(shop.canvas + "(Clone)");
			Assert.NotNull(opened);
			shop.back(opened);
			Host.Run(0.4f);
			Assert.Null(Find(shop.canvas + "(Clone)"));
		}
		Find("ShopCanvas(Clone)").GetComponent<ShopMenuScript>().backClick();
		Host.Run(0.4f);
		Assert.Null(Find("ShopCanvas(Clone)"));
		Assert.NotNull(Find("MainMenuCanvas(Clone)"));
	}

	[Fact]
	public void BallShopBuysALockedBallAndSelectsOwnedOnes()
	{
		ShopBallScript shop = Open<ShopBallScript>(h => h.ballClick(), 6000);
		BuysAndSelects(shop.ballpurchaseClick, shop.OnYesClick, "UnlockBall", 7, 5000, 6000);
	}

	[Fact]
	public void PinShopBuysALockedPinAndSelectsOwnedOnes()
	{
		ShopPinsScript shop = Open<ShopPinsScript>(h => h.pinsClick(), 4500);
		BuysAndSelects(shop.pinpurchaseClick, shop.OnYesClick, "UnlockPin", 6, 4000, 4500);
	}

	[Fact]
	public void RoomShopBuysALockedRoomAndSelectsOwnedOnes()
	{
		ShopRoomScript shop = Open<ShopRoomScript>(h => h.roomClick(), 3000);
		BuysAndSelects(shop.roompurchaseClick, shop.OnYesClick, "UnlockRoom", 4, 3000, 3000);
	}

	[Fact]
	public void TrailShopBuysALockedTrailAndSelectsOwnedOnes()
	{
		ShoptrailsballScript shop = Open<ShoptrailsballScript>(h => h.trailsClick(), 2000);
		BuysAndSelects(shop.trailpurchaseClick, shop.OnYesClick, "UnlockTrail", 3, 1500, 2000);
	}

	[Fact]
	public void PowerShopBuysALockedPowerAndSelectsOwnedOnes()
	{
		ShopBallPowerScript shop = Open<ShopBallPowerScript>(h => h.powerClick(), 2500);
		BuysAndSelects(shop.PowerpurchaseClick, shop.OnYesClick, "UnlockPower", 2, 2000, 2500);
	}

	[Fact]
	public void TooFewCoinsShowsTheMessageAndOkOrNoChangesNothing()
	{
		// With 700 coins, ball 3 costs too much and gets only the Ok message. Ball 2 is affordable
		// and gets the Yes and No question, but neither Ok nor No spends or selects anything.
		ShopBallScript shop = Open<ShopBallScript>(h => h.ballClick(), 700);
		shop.ballpurchaseClick(3);
		Host.Run(0.8f);
		Assert.Equal("INSUFFICENT COINS TO UNLOCK THIS ITEM.", Shown("BuyText"));
		Assert.NotNull(Find("Ok"));
		Assert.Null(Find("Yes"));
		shop.OnOkClick();
		Host.Run(0.6f);
		Assert.Null(Find("Warning"));
		shop.ballpurchaseClick(2);
		Host.Run(0.8f);
		Assert.NotNull(Find("No"));
		shop.OnNoClick();
		Host.Run(0.6f);
		Assert.Null(Find("Warning"));
		Assert.Equal(700, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockBall"));
		Assert.False(Unlocked("Item2") || Unlocked("Item3"));
		Assert.NotNull(Find("Bg1"));
	}

	[Fact]
	public void CoinPacksGoToTheUnpaidBillingTheFreeCoinsToTheAdAndOfflineShowsNoInternet()
	{
		// While InAppPurchase.paid is unset, buying a pack closes the dialog and adds nothing, and
		// pack 1 shows the ad once instead. With no internet, pack 3 shows the no-internet message
		// and no dialog.
		ShopCoinsScript shop = Open<ShopCoinsScript>(h => h.coinsClick(), 500);
		shop.CoinpurchaseClick(2);
		Host.Run(0.8f);
		Assert.Equal("BUY A PACK OF 5000 COINS FOR 0.99$?", Shown("BuyText"));
		shop.OnBuyClick();
		Host.Run(0.6f);
		Assert.Null(Find("Warning"));
		Assert.Equal(500, Coins);
		shop.CoinpurchaseClick(1);
		Host.Run(0.8f);
		Assert.Equal("Watch video and get 100 coins for FREE", Shown("BuyText"));
		shop.OnBuyClick();
		Host.Run(0.6f);
		Assert.Equal(1, shop.UnityRew.shown);
		Assert.Equal(500, Coins);
		Application.internetReachability = NetworkReachability.NotReachable;
		shop.CoinpurchaseClick(3);
		Host.Run(0.8f);
		Assert.NotNull(Find("NoInternetMessage(Clone)"));
		Assert.Null(Find("Warning"));
		Assert.Equal("500", Shown("Coins"));
	}

	[Fact]
	public void APaidCoinPackAddsItsCoins()
	{
		ShopCoinsScript shop = Open<ShopCoinsScript>(h => h.coinsClick(), 500);
		// Pack 4 adds 60000, so 500 + 60000 = 60500. The paid flag is static, so finally clears it
		// even if a step throws, and other tests keep unpaid billing.
		InAppPurchase.paid = true;
		try
		{
			shop.CoinpurchaseClick(4);
			Host.Run(0.8f);
			shop.OnBuyClick();
			Host.Run(0.6f);
		}
		finally { InAppPurchase.paid = false; }
		Assert.Equal(60500, Coins);
	}
}
