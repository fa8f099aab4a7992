/*
 * Drives the in-game ball change, the older ball and room browsers, the coin-pack picker and the
 * room choice screen that comes before a game. Each test checks the coins, PlayerPrefs keys and
 * objects that each click leaves behind. Rooms gives each call a freshly reset host with its own
 * player and room screen.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Ball change in a game, the older ball, room and coin screens, and the room choice before a game.</summary>
public partial class ShopTests : GameTest
{
	[Fact]
	public void BallChangeSelectsOwnedBallsOnTheGameBallAndBuysLockedOnesWithoutChargingBall7Again()
	{
		// The 6000 coins less 5000 for ball 7 leave the 1000 checked below, so ball 7 is already
		// owned when the ball change screen opens.
		ShopBallScript shop = Open<ShopBallScript>(h => h.ballClick(), 6000);
		shop.ballpurchaseClick(7);
		Host.Run(0.8f);
		shop.OnYesClick();
		Host.Run(0.6f);
		shop.backClick();
		Host.Run(0.4f);
		Assert.Equal(1000, Coins);
		BallChange change = ShopScenes.BallChange();
		change.gameObject.SetActive(true);
		Host.Step();
		Assert.True(Unlocked("Item7"));
		GameObject ball = Find("BowlingBall(Clone)");
		// Ball 7 is owned, so selecting it charges nothing and puts its mass and texture 6 on the
		// ball in play, because the texture list is zero-based.
		change.ballpurchaseClick(7);
		Host.Run(0.8f);
		Assert.Equal(7, PlayerPrefs.GetInt("UnlockBall"));
		Assert.Equal(16f, ball.rigidbody.mass);
		Assert.Same(change.ballTexture[6], ball.renderer.material.mainTexture);
		change.ballpurchaseClick(2);
		Host.Run(0.8f);
		// Ball 2 costs 500, which the 1000 left can cover. The change button stays off while the
		// question is open, and after Yes 1000 - 500 leaves 500.
		Assert.Equal("ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 500 COINS ?", Shown("BuyText"));
		Assert.False(change.ballChangeButton.interactable);
		change.OnYesClick();
		Host.Run(0.8f);
		Assert.Equal(500, Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockBall"));
		Assert.Equal(6f, ball.rigidbody.mass);
		Assert.Same(change.ballTexture[1], ball.renderer.material.mainTexture);
		Assert.True(Unlocked("Item2"));
		Assert.True(change.ballChangeButton.interactable);
	}

	[Theory]
	[InlineData(typeof(BallShopScript), "balls", "buyOption", "BallSelect", "buyBall")]
	[InlineData(typeof(roomselectScript), "rooms", "buyBtn", "RoomSelect", "buyRoom")]
	public void OlderScreenBrowsesWithNextAndBackAndBuysFor50Coins(Type type, string items, string buy, string select, string bought)
	{
		// Both screens follow the same path. With 200 coins, Next moves the selection from 0 to 1
		// and slides item 2 in. Buying then stores 1 under the buy key plus the index and takes
		// 50, which leaves 150 and hides Buy.
		Build.SoundManager();
		PlayerPrefs.SetInt("Coins", 200);
		dynamic screen = UnityEngine.Object.Instantiate(ShopScenes.OldShop(type, items, buy)).GetComponent(type);
		Host.Step();
		Assert.Equal("200", Shown("Coins"));
		Assert.NotNull(Find("Buy"));
		screen.nextClic();
		Host.Run(0.8f);
		Assert.Equal(1, PlayerPrefs.GetInt(select));
		Assert.Null(Find("Item1"));
		Assert.Contains("ballImgLeftToRight", Find("Item2").GetComponent<Animation>().played);
		Assert.NotNull(Find("Back"));
		screen.buyClick();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt(bought + 1));
		Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("150", Shown("Coins"));
		Assert.Null(Find("Buy"));
		// Back returns to item 0, which shows Buy again and hides Back.
		screen.backClick();
		Host.Run(0.8f);
		Assert.Equal(0, PlayerPrefs.GetInt(select));
		Assert.Null(Find("Item2"));
		Assert.NotNull(Find("Item1"));
		Assert.NotNull(Find("Buy"));
		Assert.Null(Find("Back"));
		screen.backMenuclick();
		Host.Step();
		Assert.NotNull(Find("ShopCanvas(Clone)"));
		Assert.Null(Find(type.Name + "Canvas(Clone)"));
	}

	[Fact]
	public void CoinSelectionShowsCoinsItsButtonsClickAndBackOpensTheShopMenu()
	{
		Build.SoundManager();
		PlayerPrefs.SetInt("Coins", 80);
		coinselectionScript screen = UnityEngine.Object.Instantiate(ShopScenes.Old(typeof(coinselectionScript))).GetComponent<coinselectionScript>();
		Host.Step();
		Assert.Equal("80", Shown("Coins"));
		screen.pileCoinClick();
		screen.sackCoinClick();
		screen.chestCoinClick();
		screen.getFreeCoinClick();
		// The clip list must hold the click sound exactly four times, once for each of the four
		// buttons.
		Assert.Equal(new[] { screen.btnClick, screen.btnClick, screen.btnClick, screen.btnClick }, screen.audio.played);
		screen.backMenuclick();
		Host.Step();
		Assert.NotNull(Find("ShopCanvas(Clone)"));
		Assert.Null(Find("coinselectionScriptCanvas(Clone)"));
	}

	/// <summary>
	/// Resets the host, makes a player with the given coins and game index, and runs two frames
	/// before returning the screen.
	/// </summary>
	static Room_Selection Rooms(int gameIndex, int coins)
	{
		Host.Reset();
		ShopScenes.Player(coins);
		PlayerPrefs.SetInt("GameIndex", gameIndex);
		Room_Selection rooms = UnityEngine.Object.Instantiate(ShopScenes.RoomSelection()).GetComponent<Room_Selection>();
		Host.Step();
		Host.Step();
		return rooms;
	}

	[Fact]
	public void RoomChoiceShowsNextForOwnedRoomsAndBuysALockedOne()
	{
		// With 1500 coins the coin text carries a leading space. Room 1 is selected and owned, so
		// Next shows and there is no left arrow yet.
		Room_Selection rooms = Rooms(1, 1500);
		Assert.Equal(" 1500", Shown("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockRoomNo"));
		Assert.NotNull(Find("Next"));
		Assert.Null(Find("LeftArrow"));
		rooms.OnNextArrowClick();
		Host.Step();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockRoomNo"));
		Assert.Null(Find("Next"));
		Assert.NotNull(Find("LeftArrow"));
		// Room 2 costs 1000, so 1500 - 1000 leaves 500. Once room 2 is unlocked, Next reappears
		// and leads on to room 3.
		rooms.RoomPurchaseClick(2);
		Assert.Equal("ARE YOU SURE YOU WANT TO UNLOCK THIS ITEM FOR 1000 COINS ? ", Shown("BuyText"));
		rooms.OnYesClick();
		Host.Run(0.6f);
		Assert.Null(Find("Alert"));
		Assert.Equal(500, Coins);
		Assert.Equal(" 500", Shown("Coins"));
		Assert.Equal("UNLOCKED ", Shown("Status2"));
		Assert.Null(Find("Buy2"));
		Assert.NotNull(Find("Next"));
		Time.frameTime = 0.04f;
		Host.Step();
		Time.frameTime = 0.02f;
		rooms.OnNextArrowClick();
		Host.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockRoomNo"));
	}

	[Fact]
	public void RoomChoiceNextFollowsTheGameModeAndBackReturnsToItsMenu()
	{
		// Game index i loads next[i - 1] for indexes 1 to 3, and index 4 opens the player search
		// instead. Back goes to the game mode menu for 1 and 2 and to the challenge menu for 3 and
		// 4.
		string[] next = { "Practice", "2_PlayerMode", "speedmode" };
		string[] back = { "GameModeCanvas(Clone)", "GameModeCanvas(Clone)", "ChallengeModeCanvas(Clone)", "ChallengeModeCanvas(Clone)" };
		for (int i = 1; i <= 4; i++)
		{
			Rooms(i, 0).OnNextClick();
			Host.Run(3.5f);
			if (i < 4) Assert.Equal(next[i - 1], Application.loadedLevelName);
			else Assert.NotNull(Find("PlayerSearching(Clone)"));
			// Back is checked on a second, freshly reset screen, not on the one whose Next was
			// clicked.
			Rooms(i, 0).OnBackClick();
			Host.Run(0.4f);
			Assert.NotNull(Find(back[i - 1]));
			Assert.Null(Find("RoomSelectionCanvas(Clone)"));
		}
	}
}
