using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : GameTest
{
	/// <summary>
	/// The 0.1 s lets the menu bring up the creation canvas.
	/// </summary>
	static CreateProfile StartAtProfileCreation()
	{
		MenuScene.Load();
		Host.Run(0.1f);
		return Find("ProfileCreateCanvas(Clone)").GetComponent<CreateProfile>();
	}

	[Fact]
	public void CreateProfileTakesANameOfThreeLettersAFlagAndRegistersThePlayer()
	{
		CreateProfile create = StartAtProfileCreation();
		Time.frameTime = 3600f; // an hour of play: the ID's Unity time passes the int range
		Host.Step();
		// Restores the usual frame length before the rest of the test runs.
		Time.frameTime = 0.02f;
		Button done = Find("DoneButton").GetComponent<Button>();
		create.EditText.text = "ac";
		Host.Step();
		// Input comes back upper case. Two letters keep Done disabled and three enable it.
		Assert.Equal("AC", create.EditText.text);
		Assert.False(done.interactable);
		create.EditText.text = "ace";
		Host.Step();
		Assert.Equal("ACE", create.EditText.text);
		Assert.True(done.interactable);

		create.DoneBtn();
		Host.Run(0.3f);
		Assert.NotNull(Find("FlagSelection"));
		Assert.Null(Find("CreateMenu"));
		// Flag selection starts at 1 and the right arrow moves it to 2.
		Assert.Equal(1, PlayerPrefs.GetInt("FLAGCOUNT"));
		Assert.NotNull(Find("NextButton"));
		create.rightArrowClick();
		Host.Step();
		Assert.Equal(2, PlayerPrefs.GetInt("FLAGCOUNT"));

		create.OnNextClick();
		Host.Run(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
		// The registered row holds score 0 and the chosen flag count as the country.
		Assert.Equal("ACE 0 2", ScoreBoard.Player(PlayerPrefs.GetString("ID")));
		Assert.NotNull(Find("MainMenuCanvas(Clone)"));
		Assert.Null(Find("ProfileCreateCanvas(Clone)"));
	}

	[Fact]
	public void CreateProfileOfflineGoesOnToTheMainMenuWithoutRegistering()
	{
		// Offline, the name is still saved, but no ID is issued and Registered stays 0.
		Application.internetReachability = NetworkReachability.NotReachable;
		CreateProfile create = StartAtProfileCreation();
		create.EditText.text = "ace";
		Host.Step();
		create.DoneBtn();
		Host.Run(0.3f);
		create.OnNextClick();
		Host.Run(0.3f);

		Assert.NotNull(Find("MainMenuCanvas(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
		Assert.Equal("", PlayerPrefs.GetString("ID"));
		Assert.Equal("ACE", PlayerPrefs.GetString("NAME"));
	}

	static ProfileScript OpenProfile(GameObject prefab)
	{
		ProfileScript profile = Object.Instantiate(prefab).GetComponent<ProfileScript>();
		Host.Run(0.1f);
		return profile;
	}

	[Fact]
	public void ProfileScreenShowsThePlayerAndTheRankThatTheServerComputesOfflineTheLastRank()
	{
		// Scores above everything already held, so ACE ranks second of these three whatever
		// earlier runs left.
		long above = ScoreBoard.Above();
		ScoreBoard.Add("FIRST", above + 300, "3");
		PlayerPrefs.SetString("ID", ScoreBoard.Add("ACE", above + 200, "3"));
		ScoreBoard.Add("THIRD", above + 100, "3");
		PlayerPrefs.SetString("PlayerName", "ACE");
		PlayerPrefs.SetInt("FLAGCOUNT", 3);
		PlayerPrefs.SetInt("TotalCoinsGet", 750);
		PlayerPrefs.SetInt("highscore", 120);
		PlayerPrefs.SetInt("highscore1", 150);
		foreach (int i in new[] { 1, 5, 21 }) PlayerPrefs.SetInt("Achievement" + i, 1);
		Build.SoundManager();
		GameObject prefab = ProfileScene.ProfilePrefab();

		ProfileScript profile = OpenProfile(prefab);
		Assert.Equal("ACE", profile.PlayerName.text);
		Assert.Equal("Flag3", profile.FlagImage.sprite.name);
		Assert.Equal("750", profile.CoinsCount.text);
		// The higher of highscore and highscore1 is shown.
		Assert.Equal("150", profile.HighScore.text);
		// Three achievements are set, out of 21.
		Assert.Equal("3 / 21", profile.achievementCount.text);
		// The rank text carries a leading space.
		Assert.Equal(" 2", profile.Rank.text);

		Object.Destroy(profile.gameObject);
		// A new top player would push ACE to third. Offline, the screen still shows the last rank
		// it read.
		ScoreBoard.Add("NEWTOP", above + 400, "3");
		Application.internetReachability = NetworkReachability.NotReachable;
		profile = OpenProfile(prefab);
		Assert.Equal(" 2", profile.Rank.text);
	}

	[Fact]
	public void DeleteProfileNoReturnsYesRemovesThePlayerResetsTheValuesAndOpensProfileCreation()
	{
		string uid = ScoreBoard.Add("ACE", 70, "1");
		PlayerPrefs.SetString("ID", uid);
		PlayerPrefs.SetInt("Registered", 1);
		PlayerPrefs.SetInt("isFirstEnter", 1);
		PlayerPrefs.SetInt("FLAGCOUNT", 1);
		PlayerPrefs.SetInt("TotalCoinsGet", 9000);
		PlayerPrefs.SetInt("UnlockBall", 4);
		PlayerPrefs.SetInt("highscore", 180);
		PlayerPrefs.SetInt("Achievement2", 1);
		Build.SoundManager();
		ProfileScript profile = OpenProfile(ProfileScene.ProfilePrefab());

		profile.delete();
		Host.Run(0.3f);
		Assert.Null(Find("Profile"));
		Assert.NotNull(Find("Warning"));
		profile.noClick();
		Host.Run(0.6f);
		Assert.NotNull(Find("Profile"));
		Assert.Null(Find("Warning"));
		// No leaves the player on the server.
		Assert.Equal("ACE 70 1", ScoreBoard.Player(uid));

		profile.delete();
		Host.Run(0.3f);
		profile.yesClick();
		Host.Run(0.6f);
		Assert.Null(ScoreBoard.Player(uid));
		// IsDeleted stays 0 when the server delete went through.
		Assert.Equal(0, PlayerPrefs.GetInt("IsDeleted"));
		Assert.Null(Find("profileCanvas(Clone)"));
		Assert.NotNull(Find("ProfileCreateCanvas(Clone)"));
		// After Yes, new-player values return: 500 coins and ball 1. Score, achievements and the
		// flags are cleared.
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockBall"));
		Assert.Equal(0, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Achievement2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
		Assert.Equal(0, PlayerPrefs.GetInt("isFirstEnter"));
	}

	[Fact]
	public void DeleteWhenTheServerCannotBeReachedIsRememberedForLater()
	{
		// This ID was never registered, so the delete can only be remembered.
		PlayerPrefs.SetString("ID", "NEVERARRIVED");
		PlayerPrefs.SetInt("FLAGCOUNT", 1);
		Build.SoundManager();
		ProfileScript profile = OpenProfile(ProfileScene.ProfilePrefab());

		profile.delete();
		Host.Run(0.3f);
		// Reachability drops after the warning opens, so only the confirm runs offline.
		Application.internetReachability = NetworkReachability.NotReachable;
		profile.yesClick();
		Host.Run(0.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("IsDeleted"));
		Assert.Equal("NEVERARRIVED", PlayerPrefs.GetString("PD_NotInConection"));
		Assert.NotNull(Find("ProfileCreateCanvas(Clone)"));
	}
}
