/*
 * Two-player mode tests on a DuelScene. They cover a full scripted game with its turn texts, frame
 * rows and totals, a time-out with pause, and the game-over screen's draw, winner, restart and
 * quit. The constructor gives each test a new player and the editor platform before the scene is
 * built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TwoPlayerTests : GameTest
{
	public TwoPlayerTests()
	{
		Lane.NewPlayer();
		Application.platform = RuntimePlatform.OSXEditor;
	}

	[Fact]
	public void AWholeGamePassesTheTurnsScoresEachPlayerOnItsBoardAndNamesTheWinner()
	{
		DuelScene s = new DuelScene(false);
		Host.Run(3f);
		Assert.Null(Lane.Ball);

		// player 1's tenth leaves two pins standing; player 2's ball 19 gets its own full rack
		var turns = s.Play(new[] { 10, 7, 3, 9, 0, 10, 10, 8, 1, 6, 4, 0, 0, 10, 10, 5, 3 },
			new[] { 3, 4, 5, 5, 10, 2, 6, 0, 9, 10, 4, 6, 7, 2, 10, 10, 6, 2 });

		// Frames 1 to 9 alternate player 1 and player 2, and the tenth frame gives each player two
		// turn texts. The score part after the last bar is cut off before comparing.
		var expected = Enumerable.Range(0, 18).Select(i => (i % 2 + 1, i / 2 + 1)).Concat(new[] { (1, 10), (1, 10), (2, 10), (2, 10) });
		Assert.Equal(expected.Select(e => "PLAYER " + e.Item1 + "|ROUND : 1|FRAME : " + e.Item2), turns.Select(t => t.Substring(0, t.LastIndexOf('|'))));
		Assert.Equal("X _ 7 / 9 - X _ X _ 8 1 6 / - - X _ X 5 3", DuelScene.Row(s.Rounds[0]));
		Assert.Equal("3 4 5 / X _ 2 6 - 9 X _ 4 / 7 2 X _ X 6 2", DuelScene.Row(s.Rounds[1]));
		// Player 1's ninth-frame strike takes the next two balls: 10 + 10 + 5 = 25, so 114 + 25 =
		// 139. The tenth's 10 + 5 + 3 then reaches 157, and player 2 ends at 134 + 18 = 152.
		Assert.Equal("20 39 48 76 95 104 114 114 139 157", DuelScene.Row(s.Frames[0]));
		Assert.Equal("7 27 45 53 62 82 99 108 134 152", DuelScene.Row(s.Frames[1]));
		// The running total updates after each ball in the tenth, so player 1 passes 139 + 10 + 5
		// = 154 before 157.
		Assert.Equal(new[] { "154", "157" }, s.TotalsShown[0].TakeLast(2));
		Assert.Equal(new[] { "150", "152" }, s.TotalsShown[1].TakeLast(2));
		// The first-frame keys hold each player's first roll, 10 and 3.
		Assert.Equal(new[] { 157, 152, 10, 3 }, new[] { "LBoard_score", "AILBoard_score", "ScoreGetd1", "AIScoreGetd1" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(new[] { "Player 1", "Player 2" }, s.Names.Select(t => t.text.Trim()));
		Host.Step();
		Assert.Equal(new[] { "157", "152" }, s.Scores.Take(2).Select(t => t.text));
		Assert.Equal("Player 1 Won", s.Result.text.Trim());
	}

	[Fact]
	public void ABallNotThrownInTimeEndsWithTheTimeUpMessageAndTheScoreBoardAndPauseStopsTheClock()
	{
		DuelScene s = new DuelScene(false);
		Host.Run(1f);
		Lane.Throw();
		s.Lane.WaitForBall();
		s.Manager.SendMessage("OnPauseClick");
		Host.Run(1.5f);
		Assert.True(s.PausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		string shown = s.Timer.text;
		Host.Run(5f);
		Assert.Equal(shown, s.Timer.text);
		s.PausePanel.GetComponent<PauseScript>().OnResumeClick();
		Host.Run(1f);
		Assert.False(s.PausePanel.activeSelf);
		Assert.NotEqual(shown, s.Timer.text);

		// When the ball is not thrown in time, the timer turns red and the ball and HUD go. The
		// board records the miss as -, and the next ball arrives with the round counter at 2.
		Assert.True(Host.RunUntil(() => s.TimeUp.activeSelf, 31f));
		Assert.Equal(Color.red, s.Timer.color);
		Assert.Null(Lane.Ball);
		Assert.False(s.Hud.activeSelf);
		Assert.True(Host.RunUntil(() => s.Boards[0].activeSelf, 3.1f));
		Assert.Equal("-", s.Rounds[0][0].text);
		Assert.True(Host.RunUntil(() => Lane.Ball != null, 3f));
		Assert.False(s.TimeUp.activeSelf);
		Assert.True(s.Indicators[0].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("RoundCounter"));
	}

	[Fact]
	public void GameOverShowsADrawOrTheWinnerRestartClearsBothPlayersKeysAndReloadsAndQuitLoadsTheMenu()
	{
		DuelScene s = new DuelScene(false);
		Host.Step();
		string[] keys = { "LBoard_score", "AILBoard_score", "ScoreGetd4", "AIScoreGetd4", "StrikeIndication19", "AISpareIndication20", "TotalScore3", "AITotalSave9", "RoundCounter" };
		// Equal saved totals of 120 give a draw. Restart must then zero all nine keys and reload
		// 2_PlayerMode.
		foreach (string key in keys) PlayerPrefs.SetInt(key, 120);
		s.GameOver.SetActive(true);
		Host.Step();
		Assert.Equal(new[] { "120", "120" }, s.Scores.Take(2).Select(t => t.text));
		Assert.Equal("Game Draw", s.Result.text.Trim());

		string loaded = null;
		// The level-loaded hook rebuilds the scene, so s points at the fresh scene after restart.
		Host.LevelLoaded = level => { loaded = level; s = new DuelScene(false); };
		s.GameOver.GetComponent<TwoPlayerMode_GameOver>().OnClickRestart();
		Assert.True(Host.RunUntil(() => loaded != null, 1f));
		Assert.Equal("2_PlayerMode", loaded);
		Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
		Host.Step();
		Assert.Equal("PLAYER 1|ROUND : 1|FRAME : 1|SCORE : 0", s.Turn);

		// After the restart player 1's total is 0, so player 2's 5 makes player 2 the winner.
		PlayerPrefs.SetInt("AILBoard_score", 5);
		s.GameOver.SetActive(true);
		Host.Step();
		Assert.Equal("Player 2 Won", s.Result.text.Trim());
		s.GameOver.GetComponent<TwoPlayerMode_GameOver>().OnClickQuit();
		Assert.True(Host.RunUntil(() => loaded == "Menu_Scene", 1f));
	}
}
