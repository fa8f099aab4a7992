// The host's part for the two-player game and the AI challenge: the "2_PlayerMode" and "AIChallengeMode" scenes on
// the Lane, the AI opponent search screen, and the players' input (taps, rolls of chosen pins, Next on a waiting board).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Builds the scene from Build objects and wires each game script's public fields by name, as the
/// scene file would; tests then read the Text, Image and GameObject fields kept here, and Play
/// drives both players until game over.
/// </summary>
public class DuelScene
{
	public readonly bool AI;
	public readonly Lane Lane;
	public readonly GameObject Manager, TurnMsg, Tap, Board, GameOver, TimeUp, Hud, CurvePlane, PausePanel;
	public readonly GameObject[] Boards = new GameObject[2], Indicators = new GameObject[2];
	public readonly Text[] Names = new Text[2], Totals = new Text[2], Scores, HudTexts, TurnTexts;
	public readonly Text[][] Rounds = new Text[2][], Frames = new Text[2][];
	public readonly Image[] BoardFlags = new Image[2];
	public readonly Text Timer, Result;
	/// <summary>The AI ball's forward speed when thrown, and how far the curve moved it sideways in its first frames.</summary>
	public readonly List<float> AISpeeds = new List<float>(), AISteers = new List<float>();
	/// <summary>Each board's total as it changed during Play.</summary>
	public readonly List<string>[] TotalsShown = { new List<string>(), new List<string>() };

	public DuelScene(bool ai)
	{
		AI = ai;
		// The same constructor builds both modes; ai picks the scene name, the manager, score and
		// turn scripts, and the AI curve plane.
		Application.loadedLevelName = ai ? "AIChallengeMode" : "2_PlayerMode";
		Lane = new Lane();
		Lane.Sound.ClapSound = new AudioClip("clap");
		GameObject cam = Lane.MainCamera, sound = Lane.Sound.gameObject, pauseButton = Build.Button("PauseButton");
		GameObject startSound = Build.Obj("TwoPlayerSound");
		startSound.AddComponent<AudioSource>();
		startSound.AddComponent<TwoPlayerSound>();
		PausePanel = Build.Inactive("PausePanel");
		Set(Lane.Wire(PausePanel.AddComponent<PauseScript>()), "ResumeBtn", Build.Button("Resume", PausePanel));
		Hud = Build.Inactive("HudPanel");
		Timer = Build.Text("Timer", Hud);
		Indicators[0] = Build.Obj("Player1Ball", Hud);
		Indicators[1] = Build.Obj("Player2Ball", Hud);
		HudTexts = Texts("HudText", Hud, 4);
		if (ai) Set(Hud.AddComponent<PlayerNameHudPanel>(), "Playername", HudTexts[0], "AiPlayername", HudTexts[1], "Playerscore", HudTexts[2], "AiPlayerscore", HudTexts[3]);
		TimeUp = Build.Inactive("TimeUpMessage");
		Board = Build.Inactive("ScoreBoard");
		GameOver = Build.Inactive("GameOver");
		TurnMsg = Build.Obj("TurnMessage");
		Manager = Build.Obj(ai ? "AIChallengeGameManager" : "TwoPlayerGameManager");
		if (ai)
		{
			CurvePlane = Build.Inactive("BallCurvePlane");
			CurvePlane.tag = "AICurve";
			CurvePlane.AddComponent<BoxCollider>().isTrigger = true;
		}

		MonoBehaviour manager = ai ? Manager.AddComponent<AIChallengeManager>() : (MonoBehaviour)Manager.AddComponent<TwoPlayerManager>();
		// The manager is added disabled, so it stays off while its fields are wired below.
		manager.enabled = false;
		// Set skips names the script does not have, so one list serves both managers; in
		// two-player mode CurvePlane is null.
		Set(Lane.Wire(manager), "pause", PausePanel, "PauseBtn", pauseButton, "PausedButton", pauseButton, "PinColum", Lane.PinPanel,
			"HudPanel", Hud, "timerLabel", Timer, "playerOneScore", HudTexts[2], "PlayerTwoScore", HudTexts[3], "TimeUpMessage", TimeUp,
			"ScoreBoardPanle", Board, "TurnBallIndicator", Indicators, "BallCurvePlane", CurvePlane,
			"AIBallPosition", new[] { new Vector3(-61f, 0.3f, -4f), new Vector3(-60.5f, 0.3f, -4f) });

		for (int i = 0; i < 2; i++)
		{
			GameObject sb = Boards[i] = Build.Inactive("ScoreBoard" + (i + 1));
			sb.AddComponent<Image>();
			GameObject rows = Build.Obj("Rows", sb);
			Build.Button("Next", sb);
			Text frameNo = Build.Text("FrameNo", rows);
			// Both modes use two score board scripts, one per board; board 0 is the player's and
			// board 1 the second player's or the AI's.
			Type type = ai ? (i == 0 ? typeof(AIChPlayer1_ScoreManager) : typeof(AIChPlayer2_ScoreManager)) : i == 0 ? typeof(_ScoreManager) : typeof(AI_ScoreManager);
			// Each board gets 21 round texts and 10 frame texts; the same FrameNo text is given
			// for both the frame and the round number.
			Set(sb.AddComponent(type), "RoundScore", Rounds[i] = Texts("Round", rows, 21), "FrameScore", Frames[i] = Texts("Frame", rows, 10),
				"TotalScore", Totals[i] = Build.Text("Total", rows), "FrameNotext", frameNo, "RoundNotext", frameNo,
				"PlayerName", Names[i] = Build.Text("Name", rows), "Flag", BoardFlags[i] = Build.Image("Flag", rows), "FlagSprite", ProfileScene.Flags);
		}
		// Both "TwoPlayerManager" and "AICh_manager" point at the one manager object; only the
		// field the handler type has is set.
		Set(Board.AddComponent(ai ? typeof(AIChallenge_S_MaangerHandler) : typeof(TwoPlayer_S_MaangerHandler)), "SB_1", Boards[0], "SB_2", Boards[1],
			"GameOver", GameOver, "PlayerTurnMsg", TurnMsg, "TimeUpMessage", TimeUp, "SoundManager", sound, "TwoPlayerManager", Manager, "AICh_manager", Manager);

		Scores = Texts("Score", GameOver, 4);
		Set(GameOver.AddComponent<TwoPlayerMode_GameOver>(), "playerOneScore", Scores[0], "playerSecondScore", Scores[1], "PlayerOneName", Scores[2],
			"AIPlayerName", Scores[3], "Result", Result = Build.Text("Result", GameOver), "TwoPlayerTurnMessage", TurnMsg,
			"Ads", new[] { Build.Obj("Ads1"), Build.Obj("Ads2"), Build.Obj("Ads3") }, "RestartBtn", Build.Button("Restart", GameOver),
			"QuiBtn", Build.Button("Quit", GameOver), "BtnHigh", Lane.BtnHigh, "SoundManager", sound);

		TurnTexts = Texts("TurnText", TurnMsg, 4);
		Tap = Build.Inactive("TapToContinue", TurnMsg);
		Set(TurnMsg.AddComponent(ai ? typeof(AIChallenge_TurnMessage) : typeof(Twoplayer_TurnMessage)), "RoundCount", TurnTexts[0], "FrameCount", TurnTexts[1],
			"PlayerScore", TurnTexts[2], "PlayerTurn", TurnTexts[3], "mainCam", cam, "gameMgr", Manager, "AIch_manager", Manager, "TwoPlayersound", startSound,
			"AIPlayersound", startSound, "TurnMessage", TurnMsg, "TapToContinue", Tap, "planeTouch", Build.Inactive("PlaneTouch"));

		GameObject pinMsg = Build.Inactive("PinMsg");
		Set(Lane.Wire(Lane.EndWall.AddComponent<SliderActivity>()), "Score_Panel", Board, "ScoreBPanel_For_2Player", Board,
			"SpareObj", Build.Prefab("SpareCanvas"), "StrikeObj", Build.Prefab("StrikeCanvas"), "IngameGutterMsg", Build.Prefab("gutterCanvas"),
			"pinPanale", pinMsg, "pintext", Build.Text("PinText", pinMsg), "PinCountNumber", Build.Text("PinNumber", pinMsg),
			"HudPanel", Hud, "colourBall1", Indicators[0], "colourBall2", Indicators[1], "PauseButton", pauseButton);
	}

	/// <summary>The turn message as it reads: player, round, frame, score.</summary>
	public string Turn { get { return string.Join("|", new[] { 3, 0, 1, 2 }.Select(i => Words(TurnTexts[i].text))); } }
	/// <summary>A text as it reads, without the spaces around and between its words.</summary>
	public static string Words(string text) { return Regex.Replace(text.Trim(), @"\s+", " "); }
	/// <summary>A score board that stays up for its Next button.</summary>
	public bool Waiting { get { return Board.activeSelf && Boards.Any(b => b.activeSelf && b.GetComponent<Image>().enabled); } }
	/// <summary>
	/// An empty text shows as "_" so every position stays in the row, e.g. "7 14 _" while frame 3
	/// has no total yet.
	/// </summary>
	public static string Row(Text[] texts) { return string.Join(" ", texts.Select(t => t.text == "" ? "_" : t.text)); }

	/// <summary>The players' part until game over: a tap on a turn message that asks for one, a roll of the player's next
	/// count (of the pins still standing) when a ball is ready (the AI's once it is thrown, through the AI curve), Next on a
	/// waiting score board. Returns the turn messages shown.</summary>
	public List<string> Play(int[] first, int[] second)
	{
		// One queue of pin counts per player; each roll takes the next count from the mover's
		// queue.
		Queue<int>[] balls = { new Queue<int>(first), new Queue<int>(second) };
		List<string> turns = new List<string>();
		// last is the ball already rolled, so ready does not fire a second time for the same ball.
		GameObject last = null;
		// shown is the turn message's state when last seen, so each time it appears or hides is
		// handled once.
		bool shown = false;
		Host.Step();
		while (!GameOver.activeSelf)
		{
			// A ball is ready when it is new and either the player's power slider and ball button
			// are up, or in AI mode the opponent's indicator is on and its ball is already moving.
			Func<bool> ready = () => Lane.Ball != null && Lane.Ball != last && (Find("PowerSlider") && Find("BallChangeButton")
				|| AI && Indicators[1].activeSelf && Lane.Ball.GetComponent<Rigidbody>().velocity.magnitude > 0);
			// Each wait is limited to 60 seconds of game time; on timeout the test fails with
			// Build.Screen as its message.
			if (!Host.RunUntil(() => GameOver.activeSelf || TurnMsg.activeSelf != shown || Waiting || ready(), 60)) Assert.Fail(Build.Screen());
			// A total is added only when it differs from the last one recorded, so TotalsShown
			// keeps each change once.
			for (int i = 0; i < 2; i++) if (TotalsShown[i].LastOrDefault() != Totals[i].text) TotalsShown[i].Add(Totals[i].text);
			if (TurnMsg.activeSelf != shown)
			{
				// shown takes the message's new state; a turn is recorded only when the message
				// appears.
				if (shown = TurnMsg.activeSelf) turns.Add(Turn);
				// In AI mode the throw is made only when TapToContinue is shown; otherwise the
				// message is left to go away by itself.
				if (shown && (!AI || Tap.activeSelf)) Lane.Throw();
			}
			else if (Waiting) Board.SendMessage(Boards[0].activeSelf ? "OnPlayerNextClick" : "OnAiNextClick");
			else if (!GameOver.activeSelf)
			{
				// The lit ball indicator tells whose roll it is: Player1Ball for 0, otherwise 1.
				int player = Indicators[0].activeSelf ? 0 : 1;
				// The next count is taken from the standing pins Lane.Rest gives, e.g. a count of
				// 3 knocks the first three of them.
				int[] pins = Lane.Rest().Take(balls[player].Dequeue()).ToArray();
				if (player == 0 || !AI) last = Lane.Roll(pins);
				else
				{
					// The AI ball is already thrown: its forward speed is recorded, the curve
					// plane is touched, and after 0.1 seconds its sideways move is recorded.
					GameObject ball = last = Lane.Ball;
					AISpeeds.Add(ball.GetComponent<Rigidbody>().velocity.z);
					float x = ball.transform.position.x;
					Host.Touch(ball, "OnTriggerEnter", CurvePlane);
					Host.Run(0.1f);
					AISteers.Add(ball.transform.position.x - x);
					// The chosen pins fall onto the ground, then the ball reaches the end wall,
					// ending the roll as a player's roll does.
					foreach (int n in pins) Host.Touch(Lane.Pin(n).transform.Find("PinfallCount").gameObject, "OnTriggerEnter", Lane.Ground);
					Host.Touch(Lane.EndWall, "OnTriggerEnter", ball);
				}
			}
		}
		// Every count given must have been rolled by game over.
		Assert.All(balls, q => Assert.Empty(q));
		return turns;
	}

	/// <summary>The AI opponent search screen, as the room selection instantiates it.</summary>
	public static AISearching Search()
	{
		// The screen is built as a prefab and then instantiated, so the test gets a scene copy
		// whose fields point at the copy's own children.
		GameObject p = Build.Prefab("PlayerSearching");
		AISearching s = p.AddComponent<AISearching>();
		s.challengemode = Build.Prefab("ChallengeModeCanvas");
		s.backBtn = Build.Button("Back", p);
		s.backImg = s.backBtn.GetComponent<Image>();
		s.btnHighLt = new Material("BtnHigh");
		s.PlayerName = Build.Text("PlayerName", p);
		s.FlagImage = Build.Image("Flag", p);
		s.FlagSprite = ProfileScene.Flags;
		s.Searching = Build.Obj("Searching", p);
		s.AIPlayerName = Build.Inactive("AIName", p);
		s.AIPlayerNames = Build.Text("Text", s.AIPlayerName);
		s.AIPlayerFlag = Build.Inactive("AIFlag", p);
		s.AIPlayerFlags = s.AIPlayerFlag.AddComponent<Image>();
		s.Searchbtn = Build.Button("SearchAgain", p).GetComponent<Button>();
		s.SearchAgainImg = s.Searchbtn.GetComponent<Image>();
		s.StartBowlingbtn = Build.Button("StartBowling", p).GetComponent<Button>();
		s.StartBowlingImg = s.StartBowlingbtn.GetComponent<Image>();
		// Both buttons start disabled; the search turns them on when an opponent is found.
		s.Searchbtn.interactable = s.StartBowlingbtn.interactable = false;
		s.SkillsText = Build.Text("Skill", p);
		s.AlertMessage = Build.Inactive("Alert", p);
		s.Loading = Build.Inactive("Loading", p);
		s.SelfObject = p;
		s.CoinsText = Build.Text("Coins", p);
		// Instantiating the component returns the copy's AISearching, not the prefab's.
		return UnityEngine.Object.Instantiate(s);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Names are numbered from 1, e.g. Texts("Round", rows, 21) gives Round1 to Round21.
	/// </summary>
	static Text[] Texts(string name, GameObject parent, int n) { return Enumerable.Range(1, n).Select(i => Build.Text(name + i, parent)).ToArray(); }
	/// <summary>Sets the public fields of these names (any case) that the script has, as the scene file does.</summary>
	static void Set(Component c, params object[] pairs)
	{
		// pairs alternates a field name and its value, so it must hold an even count.
		for (int i = 0; i < pairs.Length; i += 2)
		{
			FieldInfo f = c.GetType().GetField((string)pairs[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
			object v = pairs[i + 1];
			// A GameObject given for a Component field becomes its component of the field's type,
			// or null if it has none.
			if (v is GameObject go && f != null && typeof(Component).IsAssignableFrom(f.FieldType)) v = go.GetComponent(f.FieldType);
			// A name the script has no public field for is skipped without error.
			if (f != null) f.SetValue(c, v);
		}
	}
}
