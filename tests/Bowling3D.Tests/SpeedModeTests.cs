/*
 * Speed mode tests. Level saves a player's level, a target of ten pins per level and the
 * next-level flag, then builds the scene through SpeedMode, and Shows checks the start screen's
 * level, target and time texts. Each test clicks OK, rolls a chosen number of pins and runs the
 * host clock to check the timer, level results, coins, achievements and pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpeedModeTests : GameTest
{
	/// <summary>
	/// The target is ten pins per level, so level 3 aims for 30.
	/// </summary>
	static SpeedMode Level(int level, int nextlevel = 0)
	{
		Lane.NewPlayer();
		Application.platform = RuntimePlatform.OSXEditor;
		PlayerPrefs.SetInt("TotalCoinsGet", 100);
		PlayerPrefs.SetInt("levelcount", level);
		PlayerPrefs.SetInt("targetcount", level * 10);
		PlayerPrefs.SetInt("nextlevel", nextlevel);
		SpeedMode s = new SpeedMode();
		Host.Step();
		return s;
	}
	static void Shows(SpeedMode s, string level, string target, string seconds)
	{
		Assert.True(s.StartScreen.activeInHierarchy);
		Assert.Equal(new[] { level, target, seconds }, new[] { s.Start.leveltext.text, s.Start.targettext.text, s.Start.timingtext.text });
	}

	[Fact]
	public void StartScreenShowsTheNextLevelsTargetAndTimeAndOkStartsClockPinsBallAndSlider()
	{
		// Level 5 with nextlevel 1 moves to level 6: target 60, 45 seconds, and levelcount saved
		// as 6. The timer, manager and slider stay hidden until OK.
		SpeedMode s = Level(5, 1);
		Shows(s, "6", "60", "45 Seconds");
		Assert.False(s.Timer.activeSelf || s.Manager.activeSelf || s.Lane.PowerSlider.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("levelcount"));
		s.Ok();
		Assert.True(!s.StartScreen.activeSelf && s.Timer.activeSelf && s.Clock.enabled);
		Assert.InRange(s.Clock.time, 43f, 45f);
		Assert.Equal(10, Lane.Rest().Length);
		Assert.NotNull(Find("Room01(Clone)"));
		Host.Run(0.5f);
		Assert.Equal("start", s.Start.Startsound.GetComponent<AudioSource>().played.Single().name);
	}

	[Fact]
	public void RollsAddUpWhileTheClockWaitsAndReachingTheTargetShowsLevelDoneThenLevelUp()
	{
		SpeedMode s = Level(1);
		s.Ok();
		// While the roll is on, the clock holds still for the whole 3 seconds. It resumes only
		// after the next ball arrives with the 7 scored.
		s.Roll(7);
		float stopped = s.Clock.time;
		Host.Run(3f);
		Assert.Equal(stopped, s.Clock.time);
		s.Lane.WaitForBall();
		Assert.Equal("7", s.Game.scoregett.text);
		Host.Run(1f);
		Assert.True(s.Clock.time < stopped);

		// 7 + 3 reaches level 1's target of 10. That gives LEVEL UP with 10 pins and 50 coins, so
		// 100 + 50 = 150, and only Next is enabled.
		s.Roll(3);
		Assert.True(Host.RunUntil(() => s.End.LevelDoneMsg.activeSelf, 8f));
		Assert.Null(s.Over);
		Assert.True(Host.RunUntil(() => s.Over != null, 2f));
		Speed_GameOver o = s.Over;
		Assert.Equal(new[] { "LEVEL UP", " 10", " 50" }, new[] { o.WinLoseMessage.text, o.TotalPins.text, o.CoinsGet.text });
		Assert.Equal(150, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.True(o.nextButton.interactable && !o.restartButton.interactable);
		o.OnNextClick();
		Host.Run(0.6f);
		Assert.Null(s.Over);
		Shows(s, "2", "20", "30 Seconds");
	}

	[Fact]
	public void FiveLevelsWonInARowGiveSpeedyPins()
	{
		SpeedMode s = Level(1);
		// Level n's target is n × 10, which n strikes meet. The Speedy Pins achievement appears
		// only when the fifth straight level is won.
		for (int level = 1; level <= 5; level++)
		{
			s.Ok();
			for (int ball = 0; ball < level; ball++) { s.Roll(10); Host.Run(7f); } // the next roll after the rack's count is cleared, as a rolling ball would come
			Assert.True(Host.RunUntil(() => s.Over != null, 2f));
			Assert.Equal(level == 5 ? "1 Speedy Pins" : "0 ", PlayerPrefs.GetInt("Achievement13") + " " + s.Over.achievementText.text);
			s.Over.OnNextClick();
			Host.Run(0.6f);
		}
	}

	[Fact]
	public void EachGutterBallPlaysTheGutterSoundOnceAndGivesTheNextBall()
	{
		SpeedMode s = Level(1);
		AudioClip gutter = s.Lane.Sound.GutterSound = new AudioClip("gutter");
		s.Ok();
		for (int ball = 1; ball <= 2; ball++)
		{
			s.Lane.GutterBall();
			s.Lane.WaitForBall();
			// The count is cumulative, so ball n must find exactly n gutter clips played.
			Assert.Equal(ball, s.Lane.Sound.audio.played.Count(c => c == gutter));
		}
	}

	[Fact]
	public void TheClockTurnsRedInTheLastTenSecondsAndAtZeroEndsTheLevelWithGameOverAndRestartGivesTheLevelAgain()
	{
		SpeedMode s = Level(1);
		s.Ok();
		s.Roll(4);
		// At about 11.5 seconds the label is still white. 0.6 seconds later it has passed ten
		// seconds and is red.
		Assert.True(Host.RunUntil(() => s.Clock.time <= 11.5f, 40f));
		Assert.Equal(Color.white, s.Clock.timerLabel.color);
		Host.Run(0.6f);
		Assert.Equal(new[] { 1f, 0f }, new[] { s.Clock.timerLabel.color.r, s.Clock.timerLabel.color.g });
		Assert.True(Host.RunUntil(() => s.Clock.TimeUpsMsg.activeSelf, 11f));
		Assert.False(Lane.Ball || s.Timer.activeSelf);
		Assert.True(Host.RunUntil(() => s.Over != null, 2f));
		Speed_GameOver o = s.Over;
		// Four pins fall short of 10, so the result is GAME OVER with 8 coins, making 100 + 8 =
		// 108. Only Restart is enabled, and it offers level 1 again with the score cleared.
		Assert.Equal(new[] { "GAME OVER", "8" }, new[] { o.WinLoseMessage.text, o.CoinsGet.text });
		Assert.Equal(108, PlayerPrefs.GetInt("TotalCoinsGet"));
		Assert.True(o.restartButton.interactable && !o.nextButton.interactable);
		o.OnRestartCick();
		Host.Run(0.6f);
		Shows(s, "1", "10", "30 Seconds");
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		s.Ok();
		Assert.InRange(s.Clock.time, 28f, 30f);
	}

	[Fact]
	public void ResultQuitLoadsTheMenu()
	{
		SpeedMode s = Level(2);
		PlayerPrefs.SetInt("score", 20);
		// A saved score of 20 meets level 2's target of 20, so the result prefab shows LEVEL UP
		// without any play.
		Speed_GameOver o = Object.Instantiate(s.Result).GetComponent<Speed_GameOver>();
		Assert.Equal("LEVEL UP", o.WinLoseMessage.text);
		o.OnQuitClick();
		Host.Run(0.4f);
		Assert.Equal("Menu_Scene", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void PauseStopsClockAndTimeAndTheSpeedRestartClearsTheScoreAndGivesTheLevelAgain()
	{
		SpeedMode s = Level(3);
		s.Ok();
		s.Roll(5);
		s.Lane.WaitForBall();
		Host.Run(3f);
		// While paused with time scale 0, the clock holds for two seconds and then runs again
		// after Resume. A second pause and resume leaves the time scale at 1.
		s.Game.OnPauseClick();
		Host.Run(1.1f);
		Assert.True(s.PausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float paused = s.Clock.time;
		Host.Run(2f);
		Assert.Equal(paused, s.Clock.time);
		s.PausePanel.GetComponent<PauseScript>().OnResumeClick();
		Host.Run(0.6f);
		Assert.False(s.PausePanel.activeSelf);
		Assert.True(s.Clock.time < paused);
		s.Game.OnPauseClick();
		Host.Run(0.7f);
		s.PausePanel.GetComponent<PauseScript>().OnResumeClick();
		Host.Run(1f);
		Assert.Equal(1f, Time.timeScale);

		s.Game.OnPauseClick();
		Host.Run(1.1f);
		// Restart from the pause panel sets the time scale back to 1 and clears the score. It
		// shows level 3 again with its panels hidden and a full 30 seconds after OK.
		s.PausePanel.GetComponent<SpeedModePausehandle>().OnRestartClick();
		Host.Run(0.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Shows(s, "3", "30", "30 Seconds");
		Assert.False(s.PausePanel.activeSelf || s.Timer.activeSelf || s.Manager.activeSelf);
		s.Ok();
		Assert.InRange(s.Clock.time, 28f, 30f);
	}
}
