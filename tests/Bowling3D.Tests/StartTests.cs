/*
 * Loads the menu scene with and without saved first-start keys, then checks which canvas opens and
 * which saved values result.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartOpensProfileCreationWithATipAndSetsTheNewPlayersValues()
	{
		MenuScene.Load();
		Host.Run(1f);

		Assert.NotNull(Find("ProfileCreateCanvas(Clone)"));
		Assert.Null(Find("MainMenuCanvas(Clone)"));
		// The preload screen's first text holds a tip, so it must not be empty.
		Assert.NotEqual("", Find("Preload(Clone)").GetComponentsInChildren<UnityEngine.UI.Text>()[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("isfirsttime"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsGet"));
		foreach (string key in new[] { "UnlockBall", "UnlockPin", "UnlockRoom", "UnlockTrail", "UnlockPower", "PlayerLevel", "daysss", "levelcount" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(10, PlayerPrefs.GetInt("targetcount"));
		Assert.Equal(86400, PlayerPrefs.GetInt("time"));
		Assert.NotEqual("", PlayerPrefs.GetString("sysString"));
	}

	[Fact]
	public void LaterStartOpensTheMainMenuAndKeepsThePlayersValues()
	{
		// With both first-start keys set, the saved coins and ball must come through the load
		// unchanged.
		PlayerPrefs.SetInt("isfirsttime", 1);
		PlayerPrefs.SetInt("isFirstEnter", 1);
		PlayerPrefs.SetInt("TotalCoinsGet", 1234);
		PlayerPrefs.SetInt("UnlockBall", 3);
		MenuScene.Load();
		Host.Run(1f);

		Assert.NotNull(Find("MainMenuCanvas(Clone)"));
		Assert.Null(Find("ProfileCreateCanvas(Clone)"));
		Assert.Equal(1234, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockBall"));
	}
}
