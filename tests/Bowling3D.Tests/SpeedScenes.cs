// The host's part for the "speedmode" scene: the lane, the start screen under "StartOverSpeedPlay", the clock on "Time" (a child of "Manager", so it starts afresh whenever the manager is shown again),
// the speed managers on "Manager", the end wall "BallEndWall2", the pause panel and the result prefab.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static WorldScenes;

/// <summary>
/// Builds the speed scene and keeps the parts the tests drive.
/// </summary>
public class SpeedMode
{
	public readonly Lane Lane = new Lane();
	public readonly GameObject StartScreen, Timer = Build.Obj("Timer"), Manager = Build.Inactive("Manager"), PausePanel = Build.Inactive("PausePanel"), Result = Build.Prefab("SpeedGameOverCanvas");
	public readonly Startscreen Start;
	public readonly Timecount Clock;
	public readonly Speed_GameManager Game;
	public readonly SpeedSliderActivity End;

	public SpeedMode()
	{
		Application.loadedLevelName = "speedmode";
		// The lane's own room is dropped; this PinBallRoom provides the rooms, and the first one
		// appears once OK is pressed.
		Object.DestroyImmediate(Lane.Room.gameObject);
		PinBallRoom room = Lane.MainCamera.AddComponent<PinBallRoom>();
		room.enabled = false;
		room.pinMaterial = Lane.PinMaterial; room.pinTexture = Lane.PinTextures; room.parentRoom = Lane.Rooms;
		room.room1 = Lane.RoomPrefabs[0]; room.room2 = Lane.RoomPrefabs[1]; room.room3 = Lane.RoomPrefabs[2]; room.room4 = Lane.RoomPrefabs[3];
		StartScreen = Build.Obj("StartScreen", Build.Obj("StartOverSpeedPlay"));
		GameObject time = Build.Obj("Time", Manager), manager1 = Build.Obj("Manager1"), sound = Build.Obj("StartSound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<TwoPlayerSound>().startsound = new AudioClip("start");
		Lane.EndWall.name = "BallEndWall2";
		// Several names map to one object because different scripts reach it under different field
		// names.
		Dictionary<string, object> shared = Named("Timer", Timer, "Timer1", Timer, "manager", Manager, "SpeedManager", Manager,
			"startobject", StartScreen, "GameStartScreen", StartScreen, "PinfallCount", Lane.PinPanel, "AllPinsSetUi", Lane.PinPanel,
			"TimeScript", time, "TimeObject", time, "gameroverobject", Result, "BallsChangedPanle", Lane.BallChangePanel,
			"B_Changedbtn", Lane.BallChangeButton, "Manager1", manager1, "pause", PausePanel, "Startsound", sound,
			"PausedButton", Build.Button("PausedButton"), "Scoreboard", Build.Obj("Scoreboard"), "timega", Build.Obj("timega"));

		Gamescreen g = Build.Obj("GameScreen").AddComponent<Gamescreen>();
		g.gameroverobject = Build.Obj("SpeedGameOver");
		Fill(Lane.Wire(g), shared);
		Start = Fill(Lane.Wire(manager1.AddComponent<Startscreen>()), shared);
		Start.enabled = false;
		Clock = Fill(Lane.Wire(time.AddComponent<Timecount>()), shared, 1, "TimeUpsMsg");
		// The clock stays off until OK turns it on.
		Clock.enabled = false;
		// One component serves both as the end wall's handler and as the clock's SpeedActivity.
		End = Clock.SpeedActivity = Lane.Wire(Lane.EndWall.AddComponent<SpeedSliderActivity>());
		End.StrikeObj = Build.Prefab("StrikeCanvas");
		End.IngameGutterMsg = Build.Prefab("gutterCanvas");
		Fill(End, shared, 1, "pinPanale", "LevelDoneMsg");
		PauseScript pause = Fill(Lane.Wire(PausePanel.AddComponent<PauseScript>()));
		SpeedModePausehandle handle = Lane.Wire(PausePanel.AddComponent<SpeedModePausehandle>());
		handle.Manager = manager1;
		handle.Restart = pause.restartBtn;
		handle.restart = pause.restartBtn.GetComponent<UnityEngine.UI.Image>();
		Fill(handle, shared);
		Game = Fill(Lane.Wire(Manager.AddComponent<Speed_GameManager>()), shared);
		Lane.Wire(Manager.AddComponent<SpeedGUIManager>()).gm = Game;
		Fill(Manager.GetComponent<SpeedGUIManager>(), shared);
		Speed_GameOver over = Lane.Wire(Result.AddComponent<Speed_GameOver>());
		over.SlefObject = Result;
		Fill(over, null, 3, "CoinsCollectParticle");
	}

	/// <summary>The result on screen, or null.</summary>
	public Speed_GameOver Over { get { GameObject go = GameObject.Find("SpeedGameOverCanvas(Clone)"); return go ? go.GetComponent<Speed_GameOver>() : null; } }

	/// <summary>OK on the start screen, then waits for the first ball.</summary>
	public void Ok()
	{
		Start.OnOkClick();
		Lane.WaitForBall();
	}
	/// <summary>One roll of n of the standing pins.</summary>
	public void Roll(int n)
	{
		Lane.WaitForBall();
		// Knocks the first n standing pins; an n above the count knocks all of them.
		Lane.Roll(Lane.Rest().Take(n).ToArray());
	}
}
