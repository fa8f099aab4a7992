/*
 * Tests the daily bonus panel of the main menu: collecting pays coins, moves to the next day and
 * starts a countdown of about a day that ticks with time, a day's bonus can be collected once, and
 * the days start again after day five or after more than a day without collecting. LastCollected
 * writes the saved state as if a bonus had been collected some hours ago, so each case starts from
 * a known day and countdown.
 */
using System;
using UnityEngine;
using Xunit;

public class DailyBonusTests : GameTest
{
	static MainMenu Menu() { return Find("MainMenuCanvas(Clone)").GetComponent<MainMenu>(); }
	static DailyOptionMenu OpenBonus(MainMenu menu)
	{
		menu.dailyCoinsClick();
		Host.Run(0.2f);
		return menu.dailybonus.GetComponent<DailyOptionMenu>();
	}
	/// <summary>
	/// Reads the countdown back in seconds, e.g. 23, 59 and 59 give 23*3600+59*60+59 = 86399.
	/// </summary>
	static int Countdown(DailyOptionMenu d) { return int.Parse(d.hoursLabel.text) * 3600 + int.Parse(d.minLabel.text) * 60 + int.Parse(d.secLabel.text); }
	static void LastCollected(double hoursAgo, int days, int secondsLeft)
	{
		// The collect time is saved as DateTime.ToBinary text, set hoursAgo hours before now.
		PlayerPrefs.SetString("sysString", DateTime.Now.AddHours(-hoursAgo).ToBinary().ToString());
		PlayerPrefs.SetInt("daysss", days);
		PlayerPrefs.SetInt("time", secondsLeft);
		PlayerPrefs.SetInt("BonusReceived", 1);
	}

	[Fact]
	public void NewPlayerCollectsTheFirstDaysBonusThenTheCountdownRunsAndTheSameDayKeepsCollectDisabled()
	{
		UIManagerScript ui = MenuScenes.Load();
		MainMenu menu = Menu();
		DailyOptionMenu daily = OpenBonus(menu);
		Assert.True(menu.dailybonus.activeSelf);
		Assert.False(menu.menu.activeSelf);
		Assert.True(daily.collectBtn.interactable);

		daily.OnCollectClick();
		Host.Step();
		Assert.Equal(550, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(2, PlayerPrefs.GetInt("daysss"));
		Assert.Equal(1, PlayerPrefs.GetInt("BonusReceived"));
		Assert.False(daily.collectBtn.interactable);
		Assert.True(daily.timermsg.activeSelf);
		int left = Countdown(daily);
		// Just after collecting, the countdown is within ten seconds under a full day of 86400
		// seconds.
		Assert.InRange(left, 86390, 86399);
		Host.Run(2f);
		Assert.InRange(left - Countdown(daily), 1, 3);

		daily.backClick();
		Host.Run(0.4f);
		Assert.True(menu.menu.activeSelf);
		Assert.False(menu.dailybonus.activeSelf);

		// The collected state lives in PlayerPrefs, so a fresh copy of the menu still keeps
		// collect disabled with the timer shown.
		UnityEngine.Object.Destroy(menu.gameObject);
		Host.Step();
		daily = OpenBonus(UnityEngine.Object.Instantiate(ui.main_Menu).GetComponent<MainMenu>());
		Assert.False(daily.collectBtn.interactable);
		Assert.True(daily.timermsg.activeSelf);
	}

	[Fact]
	public void WhenTheCountdownRanOutTheNextDaysBonusIsPaid()
	{
		MenuScenes.Load();
		// Collected 2 hours ago with only 3600 seconds left, the countdown has run out, so collect
		// is offered again.
		LastCollected(2, 2, 3600);
		DailyOptionMenu daily = OpenBonus(Menu());
		Assert.True(daily.collectBtn.interactable);
		Assert.False(daily.timermsg.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("BonusReceived"));
		daily.OnCollectClick();
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(3, PlayerPrefs.GetInt("daysss"));
	}

	[Fact]
	public void AfterTheFifthDayTheFifthDaysBonusIsPaidAndTheDaysStartAgain()
	{
		MenuScenes.Load();
		// On day 5 the panel shows 500 coins; after collecting, the days start again at 1.
		LastCollected(2, 5, 3600);
		DailyOptionMenu daily = OpenBonus(Menu());
		Assert.Equal("500 COINS", daily.coinsdisplay.text);
		daily.OnCollectClick();
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(1, PlayerPrefs.GetInt("daysss"));
	}

	[Fact]
	public void MoreThanADayAfterTheLastBonusTheDaysStartAgain()
	{
		MenuScenes.Load();
		// Collected 30 hours ago, more than a day: the days start again and the payout and next
		// day match a new player's first collect.
		LastCollected(30, 4, 86400);
		DailyOptionMenu daily = OpenBonus(Menu());
		Assert.True(daily.collectBtn.interactable);
		daily.OnCollectClick();
		Assert.Equal(550, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(2, PlayerPrefs.GetInt("daysss"));
	}
}
