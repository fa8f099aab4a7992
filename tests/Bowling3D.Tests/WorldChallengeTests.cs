/*
 * Tests the world challenge from city map through match details, the match, the world ranking, the
 * prize and game over, all driven by the PlayerPrefs keys the screens read and write. Each test
 * seeds the keys with the helpers below, opens a prefab or builds the GamePlay scene, then
 * advances time through Host before checking texts, active flags and the keys written back. Later
 * screens are reached either through the previous screen's buttons or by seeding the keys that
 * screen reads, such as IsWinner or IsTournamentWinner.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static WorldScenes;

public class WorldChallengeTests : GameTest
{
	/// <summary>
	/// Seeds the profile: FLAGCOUNT 3 is why later tests expect flag sprite index 2 for the player.
	/// </summary>
	static void Player(int coins = 1000, int level = 1)
	{
		PlayerPrefs.SetString("PlayerName", "ANNA");
		PlayerPrefs.SetInt("FLAGCOUNT", 3);
		PlayerPrefs.SetInt("TotalCoinsGet", coins);
		PlayerPrefs.SetInt("PlayerLevel", level);
	}
	/// <summary>
	/// One Host step after instantiating lets the component's start-up code run before the test
	/// reads it.
	/// </summary>
	static GameObject Open(GameObject prefab) { GameObject go = Object.Instantiate(prefab); Host.Step(); return go; }
	/// <summary>Six opponents (world totals 30..180, match scores 50 if the player's is set) and the player's world total and match score.</summary>
	static void Standings(int playerWorld, int playerMatch)
	{
		PlayerPrefs.SetInt("PlayerWorldScored", playerWorld);
		PlayerPrefs.SetInt("LBoard_score", playerMatch);
		for (int i = 1; i < 7; i++)
		{
			PlayerPrefs.SetString("AIName" + i, "AI " + i + "|" + (10 + i));
			PlayerPrefs.SetInt("AIWorldScored" + i, 30 * i);
			// Opponents score 50 in the match only when the player's match score is positive, so
			// Standings(100, 60) gives AI totals 80, 110 … 230.
			PlayerPrefs.SetInt("AIScore" + i, playerMatch > 0 ? 50 : 0);
		}
	}

	[Fact]
	public void CityMapUnlocksCitiesUpToTheLevelAndNextOpensTheMatchDetails()
	{
		Player(level: 3);
		PlayerPrefs.SetInt("PlayerLevelWin1", 1);
		Build.SoundManager();
		Worldselection w = Open(Map()).GetComponent<Worldselection>();
		// LockedImage starts at city 2 (Lock2 in Map), so level 3 unlocks cities 2 and 3 and keeps
		// city 4 locked.
		Assert.Equal(new[] { false, false, true }, w.LockedImage.Take(3).Select(l => l.activeSelf));
		Assert.Equal(new[] { true, false }, w.TrouphyImage.Take(2).Select(t => t.activeSelf));
		// City 5 is still locked at level 3, so clicking it must not reveal Next.
		w.CountryClick(5);
		Assert.False(w.nextbtn.activeSelf);
		Host.Run(0.5f);
		// City 3 is unlocked; its description is countryDisc[2] because the array is zero-based.
		w.CountryClick(3);
		Host.Run(0.5f);
		Assert.True(w.nextbtn.activeSelf && w.countryDisc[2].activeSelf && !w.countryDisc[4].activeSelf);
		w.OnNextClick();
		Host.Run(0.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentTourney"));
		Assert.Equal("MOSCOW ", Find("GameInfoCanvas(Clone)").GetComponent<ChallengeMode_playerDetails>().CityName.text);

		Open(Map()).GetComponent<Worldselection>().backClick();
		Host.Run(0.5f);
		Assert.NotNull(Find("ChallengeCanvas(Clone)"));
	}

	[Fact]
	public void MatchDetailsKeepTheOpponentsAndStartTakes100CoinsOrWarns()
	{
		// 99 coins is one short of the 100 the start button takes, so the first start must only
		// warn.
		Player(coins: 99);
		PlayerPrefs.SetInt("CurrentTourney", 2);
		PlayerPrefs.SetInt("ScoreGetd3", 7);
		Build.SoundManager();
		GameObject info = Map().GetComponent<Worldselection>().GameInfoObject;
		ChallengeMode_playerDetails d = Open(info).GetComponent<ChallengeMode_playerDetails>();
		string[] shown = d.AIPlayerName.Select(t => t.text).ToArray();
		for (int i = 0; i < 6; i++)
			Assert.Equal(shown[i] + "|" + (System.Array.IndexOf(ProfileScene.Flags, d.AIFlagImage[i].sprite) + 1), PlayerPrefs.GetString("AIName" + (i + 1)));
		Assert.Equal(new[] { "SYDNEY ", "CHALLENGE :  LEVEL - 2" }, new[] { d.CityName.text, d.LevelNo.text });
		// FLAGCOUNT 3 selects ProfileScene.Flags[2].
		Assert.Same(ProfileScene.Flags[2], d.PlayerFlagImage.sprite);
		d.OnBackClick();
		Host.Run(0.5f);
		d = Open(info).GetComponent<ChallengeMode_playerDetails>();
		Assert.Equal(shown, d.AIPlayerName.Select(t => t.text));

		d.OnStartGameClick();
		Host.Run(0.5f);
		Assert.True(d.warningmessge.activeSelf);
		d.ONOkClick();
		Host.Run(0.5f);
		Assert.False(d.warningmessge.activeSelf);
		Assert.Equal(99, PlayerPrefs.GetInt("TotalCoinsGet"));
		PlayerPrefs.SetInt("TotalCoinsGet", 250);
		d.OnStartGameClick();
		// 250 minus the 100-coin entry leaves 150, and the stored score for city 3 is reset to 0
		// by the start.
		Assert.Equal(150, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreGetd3"));
		Host.Run(0.5f);
		Assert.True(d.LoadingObj.activeSelf);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "GamePlay", 4f));
	}

	[Fact]
	public void MatchShowsTheSortedRankingAfterEachFrameEndsWithTheWorldRankingAndPassing200ShowsMighty200AndCountsTheStrikes()
	{
		Lane.NewPlayer();
		Player();
		Standings(0, 0);
		PlayerPrefs.SetInt("CurrentTourney", 2);
		Application.platform = RuntimePlatform.OSXEditor;
		GamePlay m = new GamePlay(true);
		Host.Step();
		Assert.NotNull(Find("CityRoom2(Clone)"));
		for (int frame = 0; frame < 10; frame++)
		{
			if (frame < 9) Assert.True(m.Bowl(10));
			else { Assert.False(m.Bowl(4)); Assert.True(m.Bowl(5)); }
			int[] shown = m.Board.PlayersScore.Select(t => int.Parse(t.text)).ToArray();
			Assert.Equal(shown.OrderByDescending(s => s), shown);
			int me = System.Array.FindIndex(m.Board.PlayersName, t => t.text == "ANNA");
			Assert.Equal(Color.yellow, m.Board.PlayersName[me].color);
			Assert.Equal(m.Score.TotalScore.text, "" + shown[me]);
			Assert.True(m.Board.Pl_List.All(r => r.activeSelf));
			// The world ranking stays hidden until Next is clicked after the tenth frame.
			Assert.False(m.World.gameObject.activeSelf);
			m.Board.OnNextClick();
		}
		Assert.True(m.World.gameObject.activeSelf);
		Assert.Equal("Mighty 200", m.Score.achievementText.text);
		Assert.Equal(new[] { 1, 262, 9 }, new[] { "Achievement7", "PlayerWorldScored", "TotalStrikes" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Theory]
	[InlineData(90, 8, "ANNA", 9)]
	[InlineData(60, 3, "AI 4", 3)]
	public void WorldRankingAddsTheMatchSortsTheSevenAndMovesATopThreeWinnerOn(int match, int level, string third, int levelAfter)
	{
		Register("world-" + match, "ANNA");
		Player(level: level);
		PlayerPrefs.SetString("ID", "world-" + match);
		Standings(100, match);
		WorldRankOfPlayer w = new GamePlay().World;
		w.gameObject.SetActive(true);
		// Rows appear over time: after 1.1 seconds three of the seven are visible.
		Host.Run(1.1f);
		Assert.Equal(3, w.Pl_List.Count(r => r.activeSelf));
		Host.Run(2f);
		// With match 90 the player's 190 sits behind 230 and 200; with match 60 the player's 160
		// falls below AI 4's 120 + 50 = 170.
		Assert.Equal(third, w.PlayersName[2].text);
		int[] shown = w.PlayersScore.Select(t => int.Parse(t.text)).ToArray();
		Assert.Equal(new[] { 230, 200, 100 + match, 170, 140, 110, 80 }.OrderByDescending(s => s), shown);
		int me = System.Array.FindIndex(w.PlayersName, t => t.text == "ANNA");
		Assert.Equal(Color.yellow, w.PlayersName[me].color);
		Assert.Same(ProfileScene.Flags[2], w.FlagImage[me].sprite);
		// AI 6's stored world total becomes 180 + 50, so the ranking saves each opponent's new
		// total.
		Assert.Equal(230, PlayerPrefs.GetInt("AIWorldScored6"));
		Assert.Contains("\"score\":" + (100 + match), Get("http://leaderboard.example/leaderboard/bowling3d/my_rank.php?uid=world-" + match));

		w.OnClickNextButton();
		// A top-three finish moves the level on (8 to 9) and sets IsWinner; reaching beyond level
		// 7 also sets IsTournamentWinner.
		Assert.Equal(new[] { levelAfter > level ? 1 : 0, levelAfter, level > 7 ? 1 : 0 }, new[] { "IsWinner", "PlayerLevel", "IsTournamentWinner" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.NotNull(Find("PrizeCanvas(Clone)"));
	}

	[Fact]
	public void PrizeGivesATournamentWinner5000CoinsAndShowsTheTopThreeAndFacebookShareIsRefused()
	{
		Player(coins: 300);
		PlayerPrefs.SetInt("IsTournamentWinner", 1);
		Standings(190, 0);
		PrizescriptForWorldChallenge p = Open(new GamePlay().Prize).GetComponent<PrizescriptForWorldChallenge>();
		// 300 coins plus the 5000 tournament prize.
		Assert.Equal(" 5300", p.CoinsCollection.text);
		Assert.True(p.CoinColectedAnim.activeSelf && PlayerPrefs.GetInt("TotalCoinsGet") == 5300);
		// The top three come from world totals: the player's 190 beats AI 6's 180 and AI 5's 150.
		Assert.Equal(new[] { "ANNA", "AI 6", "AI 5" }, p.WinnerName.Select(t => t.text));

		// Across a share while online and one with no reachability, exactly one login is refused
		// and the no-internet panel appears.
		int refused = FacebookManager.GetInstance().loginsRefused;
		p.OnFBShare();
		Application.internetReachability = NetworkReachability.NotReachable;
		p.OnFBShare();
		Host.Run(0.3f);
		Assert.Equal(refused + 1, FacebookManager.GetInstance().loginsRefused);
		Assert.NotNull(Find("NoInternetCanvas(Clone)"));
		p.OnNextClick();
		Host.Step();
		Assert.Null(Find("PrizeCanvas(Clone)"));
		Assert.NotNull(Find("GameOverCanvas(Clone)"));
	}

	/// <summary>
	/// TotalSave10 seeds the final score of 150 and the two StrikeIndication keys give the 2
	/// strikes shown on the game over screen.
	/// </summary>
	static Game_Over GameOver(int winner, int city, int level = 3)
	{
		Player(level: level);
		PlayerPrefs.SetInt("IsWinner", winner);
		PlayerPrefs.SetInt("CurrentTourney", city);
		PlayerPrefs.SetInt("TotalSave10", 150);
		PlayerPrefs.SetInt("StrikeIndication1", 1);
		PlayerPrefs.SetInt("StrikeIndication5", 1);
		return Open(new GamePlay().GameOver).GetComponent<Game_Over>();
	}

	[Fact]
	public void GameOverPaysScoreAndStrikesAndAWinnersNextOpensTheMapWithTheNextCity()
	{
		PlayerPrefs.SetInt("highscore", 200);
		Game_Over g = GameOver(1, 3);
		// The score of 150 does not beat the stored 200, so highscore is left alone.
		Assert.Equal(200, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(new[] { "150", "2", "760" }, new[] { g.Score.text, g.Strike.text, g.Coin.text });
		// The 1000 starting coins plus the 760 paid on screen.
		Assert.Equal(1760, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.Equal(new[] { "YOU WON  ", "Congratulations! New city is now unlocked " }, new[] { g.YouWinText.text, g.ResultTitle.text });
		Assert.True(g.NextButton.activeSelf && !g.restartBtn.activeSelf && PlayerPrefs.GetInt("PlayerLevelWin3") == 1);
		g.OnClickNextLevel();
		Host.Run(0.3f);
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerLevel"));
		Assert.Null(Find("GameOverCanvas(Clone)"));
		// LockedImage[2] is city 4, unlocked now that the level is 4.
		Assert.False(Find("WorldCanvas(Clone)").GetComponent<Worldselection>().LockedImage[2].activeSelf);

		// Winning city 2 at level 4 must not raise the level again.
		GameOver(1, 2, 4).OnClickNextLevel(); // a won replay of an earlier city
		Host.Run(0.3f);
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerLevel"));
	}

	[Fact]
	public void ALoserMayRestartFor100CoinsOrQuitAndTheLastCityOnlyQuits()
	{
		Game_Over g = GameOver(0, 3);
		Assert.Equal("YOU LOST ", g.YouWinText.text);
		Assert.True(g.restartBtn.activeSelf && !g.NextButton.activeSelf);
		g.onClickRestart();
		// 1760 after the game over payout, minus 100 for the restart.
		Assert.Equal(1660, PlayerPrefs.GetInt("TotalCoinsGet"));
		Host.Run(0.3f);
		// A restart clears the strike indications stored for the match.
		Assert.Equal(0, PlayerPrefs.GetInt("StrikeIndication5"));
		Assert.Null(Find("GameOverCanvas(Clone)"));

		GameOver(0, 3).OnClickQuit();
		Host.Run(0.3f);
		Assert.Equal("Menu_Scene", Application.loadedLevelName);

		// City 8 at level 9 is the last city, so only the final quit button is shown.
		g = GameOver(1, 8, 9);
		Assert.Equal("congratulations! You have unlocked all citys ", g.ResultTitle.text);
		Assert.True(g.GameOverFinalQuit.activeSelf);
		Assert.False(g.NextButton.activeSelf || g.restartBtn.activeSelf || g.GameOverQuit.activeSelf);
		g.GameOverFinalQuit.GetComponent<TournamentOverQuit>().OnQuitClick();
		Host.Step();
		Assert.Equal("Menu_Scene", Application.loadedLevelName);
	}
}
