/*
 * Opens the leaderboard prefab held by the profile prefab, with the in-process score server behind
 * it, and checks what its manager shows: the player's own rank, the paged individual list, the
 * per-country national list and the per-country international totals. Each test first puts players
 * or saved values in place and then calls OpenLeaderboard, which lets the manager run before
 * anything is asserted. The offline test sets reachability before opening, so the manager starts
 * without a connection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests : GameTest
{
	/// <summary>
	/// Builds the sound manager first, then instantiates the leaderboard from the profile prefab's
	/// ProfileScript and runs 4.5 seconds of frames, so what the manager sets up in that time is on
	/// screen before the caller asserts.
	/// </summary>
	static LeaderBoardManager OpenLeaderboard()
	{
		Build.SoundManager();
		GameObject prefab = ProfileScene.ProfilePrefab().GetComponent<ProfileScript>().leaderboard;
		LeaderBoardManager lb = Object.Instantiate(prefab).GetComponent<LeaderBoardManager>();
		Host.Run(4.5f);
		return lb;
	}

	[Fact]
	public void LeaderboardShowsMyRankTheIndividualPagesTheNationalAndTheInternationalLists()
	{
		// Ten players above all that the board holds: P1..P6 of country 44, P7..P10 of country 45; the player is P2.
		long above = ScoreBoard.Above();
		string[] uids = new string[11];
		// Scores step down by 100 from above + 900 for P1 to above + 0 for P10, so the ten rank in
		// name order.
		for (int i = 1; i <= 10; i++) uids[i] = ScoreBoard.Add("P" + i, above + 1000 - 100 * i, i <= 6 ? "44" : "45");
		PlayerPrefs.SetString("ID", uids[2]);
		PlayerPrefs.SetInt("Registered", 1);
		PlayerPrefs.SetInt("CurrentCountry", 44);
		LeaderBoardManager lb = OpenLeaderboard();

		// P2 has score above + 800 and is rank 2 of country 44.
		Assert.Equal(new[] { "2 P2 " + (above + 800) + " 44" }, ProfileScene.Rows(lb.MY_RANK));
		Assert.True(ProfileScene.Highlighted(lb.MY_RANK.transform.GetChild(0)));
		Assert.Equal(" My Rank 2", lb.RankFont.text);
		string[] page1 = ProfileScene.Rows(lb.INDIVIDUAL_ROOT);
		// Page one holds eight rows, P1 to P8, and only the second row, P2, is highlighted.
		Assert.Equal(Enumerable.Range(1, 8).Select(i => i + " P" + i + " " + (above + 1000 - 100 * i) + " " + (i <= 6 ? "44" : "45")), page1);
		Assert.Equal(new[] { false, true, false }, lb.INDIVIDUAL_ROOT.transform.Cast<Transform>().Take(3).Select(ProfileScene.Highlighted));
		Assert.Equal("1", lb.CurrentPage.text);
		Assert.True(lb.NextBtn.activeSelf);
		Assert.False(lb.PrevBtn.activeSelf);

		lb.OnNextClick();
		Host.Run(0.1f);
		// Page two starts with P9 and P10; only rank and name are compared here.
		Assert.Equal(new[] { "9 P9", "10 P10" }, ProfileScene.Rows(lb.INDIVIDUAL_ROOT).Take(2).Select(r => string.Join(" ", r.Split(' ').Take(2))));
		Assert.Equal("2", lb.CurrentPage.text);
		Assert.True(lb.PrevBtn.activeSelf);
		lb.OnPrevClick();
		Host.Run(0.1f);
		Assert.Equal(page1, ProfileScene.Rows(lb.INDIVIDUAL_ROOT));
		Assert.False(lb.PrevBtn.activeSelf);

		lb.onNational();
		// The national list for country 44 ranks P1 to P6 as 1 to 6, and each row's last field
		// reads 1 here, not the country code.
		Assert.Equal(Enumerable.Range(1, 6).Select(i => i + " P" + i + " " + (above + 1000 - 100 * i) + " 1"), ProfileScene.Rows(lb.NATIONAL_ROOT));
		lb.onSelectCountryClick();
		lb.SelectedCountry(45);
		Host.Run(0.1f);
		Assert.Equal("Flag45", lb.selectedCountry.sprite.name);
		// Country 45 ranks its own players from 1, so P7 is 1 and P10 is 4.
		Assert.Equal(Enumerable.Range(7, 4).Select(i => (i - 6) + " P" + i + " " + (above + 1000 - 100 * i) + " 1"), ProfileScene.Rows(lb.NATIONAL_ROOT));
		lb.SelectedCountry(47);
		Host.Run(0.1f);
		// Country 47 has no players, so there are no rows and the NoData panel shows; adding one
		// player of 48 hides it again.
		Assert.Empty(ProfileScene.Rows(lb.NATIONAL_ROOT));
		Assert.True(lb.NoData.activeSelf);
		ScoreBoard.Add("P404", 404, "48");
		lb.SelectedCountry(48);
		Host.Run(0.1f);
		Assert.Equal(new[] { "1 P404 404 1" }, ProfileScene.Rows(lb.NATIONAL_ROOT));
		Assert.False(lb.NoData.activeSelf);

		lb.onInternational();
		// Totals per country: 44 sums P1..P6 as 6·above + (900+800+700+600+500+400) = 6·above +
		// 3900, and 45 sums P7..P10 as 4·above + (300+200+100+0) = 4·above + 600.
		Assert.Equal(new[] { "1 44 6 " + (6 * above + 3900), "2 45 4 " + (4 * above + 600) },
			ProfileScene.Rows(lb.INTERNATIONAL_ROOT).Take(2));
	}

	[Fact]
	public void LeaderboardRegistersAnUnregisteredPlayerAndSendsADeleteThatWasRememberedToTheBowlingBoard()
	{
		// The player to delete is first put on the board, so its absence after opening shows that
		// the remembered delete reached it.
		string deleted = ScoreBoard.Add("GONE", 50, "46");
		PlayerPrefs.SetInt("IsDeleted", 1);
		PlayerPrefs.SetString("PD_NotInConection", deleted);
		PlayerPrefs.SetString("PlayerName", "NEWBIE");
		PlayerPrefs.SetInt("CurrentCountry", 46);
		LeaderBoardManager lb = OpenLeaderboard();

		Assert.Null(ScoreBoard.Player(deleted));
		Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
		Assert.Equal("NEWBIE 0 46", ScoreBoard.Player(PlayerPrefs.GetString("ID")));
		Assert.Contains("NEWBIE", ProfileScene.Rows(lb.MY_RANK).Single());
		Assert.True(ProfileScene.Highlighted(lb.MY_RANK.transform.GetChild(0)));
	}

	[Fact]
	public void LeaderboardOfflineShowsTheNoInternetPanel()
	{
		// Reachability is set before the prefab is instantiated, so the manager starts offline.
		Application.internetReachability = NetworkReachability.NotReachable;
		LeaderBoardManager lb = OpenLeaderboard();

		Assert.True(lb.noInternet.activeSelf);
		Assert.False(lb.LoadingText.activeSelf);
		Assert.False(lb.IndiBtn.interactable || lb.NationalBtn.interactable || lb.InterBtn.interactable);
		Assert.Empty(ProfileScene.Rows(lb.INDIVIDUAL_ROOT));
	}
}
