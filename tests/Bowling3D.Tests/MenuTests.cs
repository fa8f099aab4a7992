/*
 * Drives the menu screens through their click handlers and checks which canvas is open afterwards,
 * which saved values changed and which panels or buttons show. Most tests start from
 * MenuScenes.Load, open a fresh copy of a screen with Open, call a handler, and run a fraction of
 * a second of frames so the screen's transitions finish before asserting. Offline sets
 * reachability to not reachable, and the tests then expect the no-internet message. Screens are
 * told apart by their (Clone) names.
 */
using System;
using Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static MainMenu Menu() { return Find("MainMenuCanvas(Clone)").GetComponent<MainMenu>(); }
	/// <summary>
	/// Instantiates the prefab and returns its component of type T.
	/// </summary>
	static T Open<T>(GameObject prefab) where T : class { return UnityEngine.Object.Instantiate(prefab).GetComponent<T>(); }
	static void Offline() { Application.internetReachability = NetworkReachability.NotReachable; }

	[Fact]
	public void MainMenuOpensProfileShopAndGameModeAndStartsTheAnalyticsSession()
	{
		FlurryAndroid.calls.Clear();
		UIManagerScript ui = MenuScenes.Load();
		Host.Step();
		Assert.Contains("OnStartSession", FlurryAndroid.calls);

		Action<MainMenu>[] clicks = { m => m.profileClick(), m => m.shopClick(), m => m.playClick() };
		string[] screens = { "ProfileCanvas(Clone)", "ShopCanvas(Clone)", "GameModeCanvas(Clone)" };
		for (int i = 0; i < 3; i++)
		{
			// The first click uses the menu that Load opened. Each click removes the main menu, so
			// later clicks run on a new instance of it.
			clicks[i](i == 0 ? Menu() : Open<MainMenu>(ui.main_Menu));
			Host.Run(0.2f);
			Assert.NotNull(Find(screens[i]));
			Assert.Null(Find("MainMenuCanvas(Clone)"));
		}
	}

	[Fact]
	public void MoreGamesAsksTheAdsOnlineAndOfflineShowsTheNoInternetMessageWhoseOkRemovesIt()
	{
		MenuScenes.Load();
		MainMenu menu = Menu();
		// AdsReceiver on the first Ads object counts the more-games message; offline the count
		// stays at 1 and the no-internet message appears instead.
		AdsReceiver ads = menu.Ads[0].AddComponent<AdsReceiver>();
		menu.moreGameClick();
		Host.Run(0.2f);
		Assert.Equal(1, ads.moreGames);
		Assert.Null(Find("NoInternetMessage(Clone)"));

		Offline();
		menu.moreGameClick();
		Host.Run(0.2f);
		Assert.Equal(1, ads.moreGames);
		Find("NoInternetMessage(Clone)").GetComponent<NoInternetConnection>().OnOkClick();
		Host.Run(0.4f);
		Assert.Null(Find("NoInternetMessage(Clone)"));
	}

	[Fact]
	public void RemoveAdsAsksTheBillingWhichAnswersUnpaidAndCancelReturnsToTheMenu()
	{
		MenuScenes.Load();
		MainMenu menu = Menu();
		menu.adsClick();
		Host.Run(0.2f);
		Assert.True(menu.noAdsMenu.activeSelf);
		Assert.False(menu.menu.activeSelf);

		menu.confirmClick();
		Host.Run(0.4f);
		menu.cancelClick();
		Host.Run(0.4f);
		Assert.Equal(0, PlayerPrefs.GetInt("NOADS"));
		Assert.False(menu.noAdsMenu.activeSelf);
		Assert.True(menu.menu.activeSelf);
		Assert.True(menu.noAdsBtn.GetComponent<Button>().interactable);
	}

	[Fact]
	public void RemoveAdsOfflineShowsTheNoInternetMessageAndOnceBoughtTheButtonIsDisabled()
	{
		UIManagerScript ui = MenuScenes.Load();
		MainMenu menu = Menu();
		Offline();
		menu.adsClick();
		Host.Run(0.2f);
		menu.confirmClick();
		Host.Run(0.4f);
		Assert.NotNull(Find("NoInternetMessage(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("NOADS"));

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// paid is static, so it is reset in finally to keep later tests unpaid even if the click
		// throws.
		InAppPurchase.paid = true;
		try
		{
			menu.confirmClick();
			Host.Run(0.4f);
		}
		finally { InAppPurchase.paid = false; }
		menu.cancelClick();
		Host.Run(0.4f);
		Assert.False(menu.noAdsBtn.GetComponent<Button>().interactable);
		// A new main menu also shows the button disabled, so the bought state outlives this
		// instance.
		Assert.False(Open<MainMenu>(ui.main_Menu).noAdsBtn.GetComponent<Button>().interactable);
	}

	[Fact]
	public void WorkInProgressBackOpensTheMainMenu()
	{
		Build.SoundManager();
		// The WIP canvas is linked to a main menu prefab, so back makes that menu's clone appear
		// and the WIP canvas go.
		WIPScript wip = Open<WIPScript>(MenuScenes.WIPPrefab(MenuScene.MainMenuPrefab()));
		wip.backClick();
		Host.Run(0.4f);
		Assert.NotNull(Find("MainMenuCanvas(Clone)"));
		Assert.Null(Find("WIPCanvas(Clone)"));
	}

	[Fact]
	public void CheckPurchaseShowsTheNoInternetMessageOnlyOffline()
	{
		UIManagerScript ui = MenuScenes.Load();
		ui.checkPurchase(1);
		Assert.Null(Find("NoInternetMessage(Clone)"));
		Offline();
		ui.checkPurchase(1);
		Assert.NotNull(Find("NoInternetMessage(Clone)"));
	}

	[Fact]
	public void GameModeMenuStartsPracticeAndTwoPlayersOpensChallengeAndMainMenuAndLoadsTheTutorial()
	{
		UIManagerScript ui = MenuScenes.Load();
		GameObject prefab = ui.main_Menu.GetComponent<MainMenu>().gameMode;
		// The main menu is destroyed so that the back click's check finds the one it opens, not
		// this one.
		UnityEngine.Object.Destroy(Find("MainMenuCanvas(Clone)"));
		// Values from an earlier game, which practiceClick(1) resets: ScoreGetd20 and TotalScore9
		// to 0, FrameCounter to 1.
		PlayerPrefs.SetInt("ScoreGetd20", 9);
		PlayerPrefs.SetInt("TotalScore9", 90);
		PlayerPrefs.SetInt("FrameCounter", 7);

		// Opens a fresh game mode canvas and clicks, then checks that the screen opened and the
		// canvas is gone. It then destroys that screen and steps a frame before the next click.
		Action<Action<GameModeSelScript>, string> click = (c, screen) =>
		{
			c(Open<GameModeSelScript>(prefab));
			Host.Run(0.4f);
			Assert.NotNull(Find(screen));
			Assert.Null(Find("GameModeCanvas(Clone)"));
			UnityEngine.Object.Destroy(Find(screen));
			Host.Step();
		};
		// Practice sets GameIndex 1 and two players sets 2; both open the room selection.
		click(m => m.practiceClick(1), "RoomSelectionCanvas(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("GameIndex"));
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreGetd20"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore9"));
		Assert.Equal(1, PlayerPrefs.GetInt("FrameCounter"));
		click(m => m.twoPlayerClick(), "RoomSelectionCanvas(Clone)");
		Assert.Equal(2, PlayerPrefs.GetInt("GameIndex"));
		click(m => m.chalangeClick(2), "ChallengeCanvas(Clone)");
		click(m => m.backClick(), "MainMenuCanvas(Clone)");

		Open<GameModeSelScript>(prefab).TutorialClick();
		// Runs 3.5 seconds of frames, then checks that the Tutorial level is loaded.
		Host.Run(3.5f);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void ChallengeMenuUnlocksTheWorldChallengeForFiveHundredCoinsAndOpensItsModes()
	{
		UIManagerScript ui = MenuScenes.Load();
		GameObject gameMode = ui.main_Menu.GetComponent<MainMenu>().gameMode;
		GameObject prefab = gameMode.GetComponent<GameModeSelScript>().challangMode;
		// Exactly 500 coins is enough for the world challenge, and buying it takes all 500.
		PlayerPrefs.SetInt("TotalCoinsGet", 500);
		ChallanheMode challenge = Open<ChallanheMode>(prefab);
		Host.Step();
		Assert.True(challenge.WorldchallengeLocked.activeSelf);
		Assert.True(challenge.AiLockedimage.activeSelf);

		challenge.worldClick();
		Host.Run(0.4f);
		Assert.True(challenge.EnoughCoinMsgObj.activeSelf);
		challenge.OnYesClick();
		Host.Run(0.4f);
		Assert.Equal(1, PlayerPrefs.GetInt("WChallengePurchesd"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.False(challenge.WorldchallengeLocked.activeSelf);
		Assert.False(challenge.EnoughCoinMsgObj.activeSelf);
		// Once bought, the world click opens the map instead of the message.
		challenge.worldClick();
		Host.Run(0.4f);
		Assert.NotNull(Find("WorldMapCanvas(Clone)"));
		Assert.Null(Find("ChallengeCanvas(Clone)"));

		Open<ChallanheMode>(prefab).speedPlayClick();
		Host.Run(0.4f);
		// Speed play sets GameIndex 3 and opens the room selection.
		Assert.Equal(3, PlayerPrefs.GetInt("GameIndex"));
		Assert.NotNull(Find("RoomSelectionCanvas(Clone)"));
		Assert.Null(Find("ChallengeCanvas(Clone)"));

		Open<ChallanheMode>(prefab).backClick();
		Host.Run(0.4f);
		Assert.NotNull(Find("GameModeCanvas(Clone)"));
		Assert.Null(Find("ChallengeCanvas(Clone)"));
	}

	[Fact]
	public void AIChallengeNeedsFiveHundredCoinsNoTakesNothingAndOnceUnlockedOpensTheRoomSelection()
	{
		UIManagerScript ui = MenuScenes.Load();
		GameObject prefab = ui.main_Menu.GetComponent<MainMenu>().gameMode.GetComponent<GameModeSelScript>().challangMode;
		// 499 is one coin short, so the not-enough message shows, and Ok hides it.
		PlayerPrefs.SetInt("TotalCoinsGet", 499);
		ChallanheMode challenge = Open<ChallanheMode>(prefab);
		Host.Step();
		challenge.AichallangeClick();
		Host.Run(0.4f);
		Assert.True(challenge.NotEnoughCoinMsgObj.activeSelf);
		Assert.False(challenge.EnoughCoinMsgObj.activeSelf);
		challenge.OnOkClick();
		Host.Run(0.4f);
		Assert.False(challenge.NotEnoughCoinMsgObj.activeSelf);

		PlayerPrefs.SetInt("TotalCoinsGet", 500);
		challenge.AichallangeClick();
		Host.Run(0.4f);
		// No leaves the coins, the saved purchase and the lock as they were.
		challenge.OnNoClick();
		Host.Run(0.4f);
		Assert.False(challenge.EnoughCoinMsgObj.activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(0, PlayerPrefs.GetInt("AIPurchesd"));
		Assert.True(challenge.AiLockedimage.activeSelf);

		challenge.AichallangeClick();
		Host.Run(0.4f);
		challenge.OnYesClick();
		Host.Run(0.4f);
		Assert.Equal(1, PlayerPrefs.GetInt("AIPurchesd"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.False(challenge.AiLockedimage.activeSelf);
		challenge.AichallangeClick();
		Host.Run(0.4f);
		// Once unlocked, the AI challenge sets GameIndex 4.
		Assert.Equal(4, PlayerPrefs.GetInt("GameIndex"));
		Assert.NotNull(Find("RoomSelectionCanvas(Clone)"));
		Assert.Null(Find("ChallengeCanvas(Clone)"));
	}

	[Fact]
	public void AchievementsShowEarnedRewardsCollectedAndLockedOnesAndBackOpensTheProfile()
	{
		Build.SoundManager();
		PlayerPrefs.SetInt("TotalCoinsGet", 500);
		// Achievements 3 and 5 are earned and 5's coins are already collected. So index 2 shows
		// its reward button, index 4 its collected label and index 0 its locked label.
		PlayerPrefs.SetInt("Achievement3", 1);
		PlayerPrefs.SetInt("Achievement5", 1);
		PlayerPrefs.SetInt("Col_Coin5", 1);
		AchivmentScript achievements = Open<AchivmentScript>(MenuScenes.AchievementsPrefab(Build.Prefab("ProfileCanvas")));
		// room is set after Open; the back click is expected to hide it.
		achievements.room = Build.Obj("AchievementRoom");
		Assert.True(achievements.rewardBtn[2].activeSelf);
		Assert.True(achievements.collectedtxt[4].gameObject.activeSelf);
		Assert.False(achievements.rewardBtn[4].activeSelf);
		Assert.True(achievements.lockedTxt[0].gameObject.activeSelf);
		Assert.False(achievements.rewardBtn[0].activeSelf);

		// Collecting achievement 3 adds 100 coins (500 to 600), sets Col_Coin3 and swaps its
		// button for the collected label.
		achievements.rewardClick(3);
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(1, PlayerPrefs.GetInt("Col_Coin3"));
		Assert.True(achievements.collectedtxt[2].gameObject.activeSelf);
		Assert.False(achievements.rewardBtn[2].activeSelf);

		achievements.backClick();
		Host.Run(0.5f);
		Assert.NotNull(Find("ProfileCanvas(Clone)"));
		Assert.Null(Find("AchievementCanvas(Clone)"));
		Assert.False(achievements.room.activeSelf);
	}
}
