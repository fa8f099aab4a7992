/*
 * Drives the AI challenge end to end: the opponent search screen with its coin cost and alert, the
 * start that resets saved match keys and loads "AIChallengeMode", a whole scripted match played
 * through DuelScene, and the AI curve plane's steering at several skill values. The constructor
 * gives every test the same new player, ALICE with FLAGCOUNT 7, on the menu scene with a sound
 * manager. The tests pass time only through Host.Run, Host.Step and Host.RunUntil, so the search
 * delays and the loading wait are counted in simulated seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AIChallengeTests : GameTest
{
	/// <summary>
	/// FLAGCOUNT 7 is what the assertions below expect to show as ProfileScene.Flags[6].
	/// </summary>
	public AIChallengeTests()
	{
		Lane.NewPlayer();
		PlayerPrefs.SetInt("FLAGCOUNT", 7);
		PlayerPrefs.SetString("PlayerName", "ALICE");
		Application.platform = RuntimePlatform.OSXEditor;
		Application.loadedLevelName = "Menu_Scene";
		Build.SoundManager();
	}

	[Fact]
	public void SearchShowsAndSavesAnOpponentSearchAgainCostsFiftyCoinsAndStartBowlingLoadsTheMatch()
	{
		PlayerPrefs.SetInt("TotalCoinsGet", 270);
		AISearching s = DuelScene.Search();
		// The search needs this much time to show an opponent; before it, the opponent's name,
		// flag and the start button stay hidden or disabled, as the loop below checks after each
		// new search.
		Host.Run(2.5f);
		Assert.Equal("ALICE", s.PlayerName.text);
		Assert.Same(ProfileScene.Flags[6], s.FlagImage.sprite);
		Assert.True(s.AIPlayerName.activeSelf && s.AIPlayerFlag.activeSelf && s.StartBowlingbtn.interactable);
		Assert.Equal(PlayerPrefs.GetString("AIPlayerNamess"), s.AIPlayerNames.text);
		Assert.Same(ProfileScene.Flags[PlayerPrefs.GetInt("AIFLAGCOUNT")], s.AIPlayerFlags.sprite);
		Assert.Equal(" SKILL : " + PlayerPrefs.GetInt("AISkilValue") + " %", s.SkillsText.text);
		Assert.InRange(PlayerPrefs.GetInt("AISkilValue"), 50, 94);

		// Starting from 270 coins, each search again costs 50, so the loop sees 220, 170, 120, 70
		// and 20, five searches in all.
		for (int coins = 220; coins >= 20; coins -= 50)
		{
			s.SearchAgainClick();
			Assert.Equal(" " + coins, s.CoinsText.text);
			Host.Run(0.5f);
			Assert.True(s.Searching.activeSelf);
			Assert.False(s.AIPlayerName.activeSelf || s.StartBowlingbtn.interactable);
			Host.Run(2.5f);
			Assert.True(s.AIPlayerName.activeSelf);
			Assert.Equal(PlayerPrefs.GetString("AIPlayerNamess"), s.AIPlayerNames.text);
			Assert.Same(ProfileScene.Flags[PlayerPrefs.GetInt("AIFLAGCOUNT")], s.AIPlayerFlags.sprite);
			// With 20 coins left the opponent's skill is expected in 20 to 44; with more coins it
			// stays in 50 to 94.
			Assert.InRange(PlayerPrefs.GetInt("AISkilValue"), coins == 20 ? 20 : 50, coins == 20 ? 44 : 94);
		}
		// A sixth search at 20 coins cannot be paid: the alert shows and the 20 coins stay as they
		// were.
		s.SearchAgainClick();
		Assert.True(s.AlertMessage.activeSelf);
		Assert.Equal(20, PlayerPrefs.GetInt("TotalCoinsGet"));
		s.OnOKClick();
		Assert.False(s.AlertMessage.activeSelf);

		string[] keys = { "ScoreGetd3", "AIStrikeIndication5", "TotalSave4", "LBoard_score", "AILBoard_score", "RoundCounter" };
		// Setting these keys to 9 lets the last assertion see that starting the match put each of
		// them back to 0.
		foreach (string key in keys) PlayerPrefs.SetInt(key, 9);
		string loaded = null;
		// Host.LevelLoaded is called with the scene name, so the test catches the load instead of
		// switching scenes.
		Host.LevelLoaded = level => loaded = level;
		s.StartBowlingClick();
		Host.Run(0.5f);
		Assert.True(s.Loading.activeSelf);
		// The load comes within about 3 seconds after the loading panel shows.
		Assert.True(Host.RunUntil(() => loaded != null, 3.1f));
		Assert.Equal("AIChallengeMode", loaded);
		Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
	}

	[Fact]
	public void BackReturnsToTheChallengeMenu()
	{
		DuelScene.Search().backClick();
		Host.Run(0.5f);
		Assert.NotNull(GameObject.Find("ChallengeModeCanvas(Clone)"));
		Assert.Null(GameObject.Find("PlayerSearching(Clone)"));
	}

	[Fact]
	public void AWholeMatchAgainstTheSearchedOpponentScoresBothSidesAndNamesTheWinner()
	{
		PlayerPrefs.SetInt("UnlockPower", 3);
		PlayerPrefs.SetInt("UnlockBall", 2);
		AISearching search = DuelScene.Search();
		Host.Run(2.5f);
		string ai = DuelScene.Words(PlayerPrefs.GetString("AIPlayerNamess"));
		Sprite flag = search.AIPlayerFlags.sprite;
		DuelScene s = null;
		// The load is answered by building the AI scene, so the match runs in this process with
		// the same saved prefs.
		Host.LevelLoaded = level => s = new DuelScene(true);
		search.StartBowlingClick();
		Assert.True(Host.RunUntil(() => s != null, 4f));

		// the player's tenth leaves no pin standing; the opponent's tenth is rolled at its own racks
		var turns = s.Play(new[] { 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 10, 10, 4, 6 },
			new[] { 10, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 10, 10, 7, 2 });
		// One more frame lets the boards and game over texts take their final values before they
		// are read.
		Host.Step();

		Assert.Equal("PLAYER ALICE|ROUND : 1|FRAME : 1|SCORE : 0", turns[0]);
		Assert.Equal("PLAYER " + ai + "|ROUND : 1|FRAME : 1|SCORE : 0", turns[1]);
		// Ten frames for each player give 20 turn messages; 22 are expected, and the last four all
		// read frame 10.
		Assert.Equal(22, turns.Count);
		Assert.All(turns.Skip(18), t => Assert.Contains("|FRAME : 10|", t));
		// The player's tenth frame rolls 10, 4, 6 on top of 80, so the total shows 80+10+4 = 94
		// and then 100.
		Assert.Equal(new[] { "94", "100" }, s.TotalsShown[0].TakeLast(2));
		// The opponent's ninth frame ends at 101; its tenth rolls 10, 7, 2, so the total shows 118
		// and then 120.
		Assert.Equal(new[] { "118", "120" }, s.TotalsShown[1].TakeLast(2));
		// Frames 1 to 8 of 3+4 add 7 each up to 56; the ninth frame is a strike counting the next
		// two balls, 10+10+4 = 24, giving 80; the tenth adds 20, giving 100.
		Assert.Equal("7 14 21 28 35 42 49 56 80 100", DuelScene.Row(s.Frames[0]));
		// The opening strike counts 10+4+4 = 18, frames 2 to 8 add 8 each up to 74, the ninth
		// strike adds 10+10+7 = 27 for 101, and the tenth adds 19 for 120.
		Assert.Equal("18 26 34 42 50 58 66 74 101 120", DuelScene.Row(s.Frames[1]));
		Assert.DoesNotContain(s.Lane.Sound.ClapSound, s.Lane.Sound.audio.played);
		Assert.Equal(new[] { "ALICE", ai }, s.Names.Select(t => DuelScene.Words(t.text)));
		Assert.Equal(new[] { ProfileScene.Flags[6], flag }, s.BoardFlags.Select(i => i.sprite));
		Assert.Equal(new[] { "ALICE", ai }, s.HudTexts.Take(2).Select(t => DuelScene.Words(t.text)));
		Assert.Equal(new[] { "100", "120", "ALICE", ai }, s.Scores.Select(t => DuelScene.Words(t.text)));
		Assert.Equal(ai + " Won the Match", DuelScene.Words(s.Result.text));
		// The opponent's list holds 19 counts, one for each ball it throws, so 19 speeds are
		// recorded.
		Assert.Equal(19, s.AISpeeds.Count);
		// Power 5 gives (5*450+1800)*0.02/6 = 13.5 and power 10 gives 21, so every AI throw's
		// forward speed must fall between these, give or take 0.01.
		Assert.All(s.AISpeeds, v => Assert.InRange(v, (5 * 450 + 1800) * 0.02f / 6 - 0.01f, (10 * 450 + 1800) * 0.02f / 6 + 0.01f));
		// Each AI ball moved toward negative x in the frames after it touched the curve plane.
		Assert.All(s.AISteers, d => Assert.True(d < 0));

		string loaded = null;
		Host.LevelLoaded = level => loaded = level;
		s.GameOver.GetComponent<TwoPlayerMode_GameOver>().OnClickRestart();
		Assert.True(Host.RunUntil(() => loaded != null, 1f));
		Assert.Equal("AIChallengeMode", loaded);
		// Restarting from game over loads the same scene again and sets these saved scores back to
		// 0.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { "LBoard_score", "AILBoard_score", "AIScoreGetd1" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void TheAICurveSteersTheBallByTheOpponentsSkill()
	{
		Lane lane = new Lane();
		GameObject curve = Build.Obj("BallCurvePlane", null, "AICurve");
		// One frame after instantiating, the pin set is in the scene, so the first pin can be
		// found by its tag.
		Object.Instantiate(lane.PinSetPrefab);
		Host.Step();
		float pin = GameObject.FindGameObjectWithTag("pin").transform.position.x;
		var steer = new[] { 25, 40, 60, 80 }.Select(skill =>
		{
			PlayerPrefs.SetInt("AISkilValue", skill);
			GameObject ball = Object.Instantiate(lane.BallPrefab);
			float x = ball.transform.position.x;
			Host.Touch(ball, "OnTriggerEnter", curve);
			Host.Run(0.2f);
			Object.Destroy(ball);
			// pull is how much nearer the ball came to the pin's x; side is the sideways speed the
			// curve gave it.
			return (pull: Mathf.Abs(x - pin) - Mathf.Abs(ball.transform.position.x - pin), side: Mathf.Abs(ball.GetComponent<Rigidbody>().velocity.x));
		}).ToArray();
		// At skill 25 the curve neither moves the ball toward the pin nor gives it sideways speed.
		Assert.Equal((0f, 0f), steer[0]);
		Assert.True(steer[1].side > 0);
		// At 60 and 80 the ball moves toward the pin without sideways speed, and 80 moves it
		// further than 60.
		Assert.True(steer[2].pull > 0 && steer[2].side == 0);
		Assert.True(steer[3].pull > steer[2].pull && steer[3].side == 0);
	}
}
