// The host's part for the world challenge: the city map and match details prefabs, and the "GamePlay" scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class WorldScenes
{
	public static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }
	public static Dictionary<string, object> Named(params object[] kv)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		// Keys and values alternate; an odd count throws on the missing value. Keys match in any
		// case.
		for (int i = 0; i < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
		return d;
	}

	/// <summary>Each still-empty public field gets the shared object of its name (any case), else new children: a button-like
	/// object (inactive if named in off), Text, Image, Button or Sprite; n of them for an array.</summary>
	public static T Fill<T>(T c, Dictionary<string, object> shared = null, int n = 8, params string[] off) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Readonly fields and fields set before the call are kept, so assignments made ahead
			// of Fill survive it.
			if (f.IsInitOnly || f.GetValue(c) != null) continue;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (shared == null || !shared.TryGetValue(f.Name, out object v))
			{
				object[] made = Many(f.FieldType.IsArray ? n : 1, i => Make(t, "." + f.Name + i, c.gameObject, off.Contains(f.Name)));
				v = made[0];
				// The made objects are copied into an array of the element type so the field
				// accepts it.
				if (f.FieldType.IsArray) { Array a = Array.CreateInstance(t, n); Array.Copy(made, a, n); v = a; }
			}
			else if (v is GameObject g && t != typeof(GameObject)) v = g.GetComponent(t);
			f.SetValue(c, v);
		}
		return c;
	}
	static object Make(Type t, string name, GameObject parent, bool inactive)
	{
		if (t == typeof(Sprite)) return new Sprite(name);
		if (t == typeof(Text)) return Build.Text(name, parent);
		// Fields of other types stay null.
		if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return null;
		GameObject b = Build.Button(name, parent);
		b.SetActive(!inactive);
		return t == typeof(GameObject) ? b : (object)b.GetComponent(t);
	}

	/// <summary>The city map ("WorldCanvas"), whose next opens the match details ("GameInfoCanvas"), whose back opens the map.</summary>
	public static GameObject Map()
	{
		GameObject map = Build.Prefab("WorldCanvas"), info = Build.Prefab("GameInfoCanvas");
		Worldselection w = map.AddComponent<Worldselection>();
		// Seven locks named Lock2 to Lock8.
		w.LockedImage = Many(7, i => Build.Obj("Lock" + (i + 2), map));
		w.challengeObj = Build.Prefab("ChallengeCanvas");
		w.GameInfoObject = info;
		Fill(w, null, 8, "countryDisc", "MapParticle", "TrouphyImage");
		ChallengeMode_playerDetails d = info.AddComponent<ChallengeMode_playerDetails>();
		d.FlagSprite = ProfileScene.Flags;
		d.selfObject = info;
		d.WorldCanvasObj = map;
		Fill(d, null, 8, "warningmessge", "LoadingObj");
		return map;
	}

	/// <summary>A player on the score server stand-in, as profile creation registers one.</summary>
	public static void Register(string uid, string name)
	{
		// The hash covers the name, the score 0 sent as uscore, and the key, in that order.
		Get("http://scores.example/leaderboard/bowling3d/addscore.php?uname=" + name + "&uscore=0&ucountry=India&hash=" + MD5Test.Md5Sum(name + 0 + "YOUR_SECRET_KEY") + "&uid=" + uid);
	}
	/// <summary>
	/// Blocks until the reply arrives; a failed request throws here.
	/// </summary>
	public static string Get(string url) { using (HttpClient c = new HttpClient()) return c.GetStringAsync(url).Result; }
}

/// <summary>The "GamePlay" scene: its panels (ranking after each frame, world ranking; prize, game over and map prefabs)
/// and, for a match, the lane, the manager, the end wall and the score panel.</summary>
public class GamePlay
{
	public readonly Lane Lane;
	public readonly GameObject ScorePanel, Prize = Build.Prefab("PrizeCanvas"), GameOver = Build.Prefab("GameOverCanvas");
	public readonly LeaderBoard_offline Board;
	public readonly WorldRankOfPlayer World;
	public _ScoreManager Score { get { return ScorePanel.GetComponent<_ScoreManager>(); } }

	public GamePlay(bool match = false)
	{
		Application.loadedLevelName = "GamePlay";
		// The check keeps repeated constructions from adding the level twice.
		if (!Application.levels.Contains("GamePlay")) Application.levels.Add("GamePlay");
		if (match) Lane = new Lane(); else Build.SoundManager();
		GameObject pause = Build.Button("PauseButton"), manager = Build.Obj("Manager");
		// Both spellings of the pause button share one object. Lane is null without a match, so
		// its parts are passed only for a match.
		Dictionary<string, object> shared = WorldScenes.Named("FlagSprite", ProfileScene.Flags, "PauseButton", pause, "pasueButton", pause,
			"chManager", manager, "SoundManager", GameObject.Find("SoundManager"), "MainCam", match ? Lane.MainCamera : null, "PinFallImage", match ? Lane.PinPanel : null);

		Game_Over g = GameOver.AddComponent<Game_Over>();
		g.CitySelectionScreen = WorldScenes.Map();
		WorldScenes.Fill(g, shared, 3, "GameOverFinalQuit", "CoinsParticale").GameOverFinalQuit.AddComponent<TournamentOverQuit>();
		PrizescriptForWorldChallenge p = Prize.AddComponent<PrizescriptForWorldChallenge>();
		p.SelfParentObject = Prize;
		p.LevelUpAnim = GameOver;
		p.NoInternetMessage = Build.Prefab("NoInternetCanvas");
		WorldScenes.Fill(p, shared, 3, "CoinColectedAnim");
		World = Build.Inactive("WorldRank").AddComponent<WorldRankOfPlayer>();
		World.CongratulationsObject = Prize;
		WorldScenes.Fill(World, shared, 7, "Pl_List");
		// Added after World is filled, so only the boards filled later receive it.
		shared["WorldRankObject"] = World.gameObject;
		Board = WorldScenes.Fill(Build.Inactive("LeaderBoard").AddComponent<LeaderBoard_offline>(), shared, 7, "Pl_List");
		// Without a match, ScorePanel stays null and neither Score nor Bowl can be used.
		if (!match) return;

		ScorePanel = Build.Inactive("Score_Panel");
		ScorePanel.AddComponent<Image>();
		shared["LeaderBoardObj"] = Board.gameObject;
		WorldScenes.Fill(ScorePanel.AddComponent<_ScoreManager>(), shared, 21);
		SliderActivity end = Lane.Wire(Lane.EndWall.AddComponent<SliderActivity>());
		end.Score_Panel = ScorePanel;
		end.StrikeObj = Build.Prefab("StrikeCanvas");
		end.SpareObj = Build.Prefab("SpareCanvas");
		end.IngameGutterMsg = Build.Prefab("gutterCanvas");
		WorldScenes.Fill(end, shared, 2, "pinPanale");
		_GameManager game = Lane.Wire(manager.AddComponent<_GameManager>());
		game.CountryRoomForBowling = WorldScenes.Many(8, i => Build.Prefab("CityRoom" + (i + 1)));
		WorldScenes.Fill(game, shared, 1, "pause");
		Lane.Wire(manager.AddComponent<GUIManager>());
	}

	/// <summary>One roll of n standing pins; the player clicks the score panel's Next if it stays up. True when the ranking shows.</summary>
	public bool Bowl(int n)
	{
		Lane.WaitForBall();
		Lane.Roll(Lane.Rest().Take(n).ToArray());
		Xunit.Assert.True(Host.RunUntil(() => ScorePanel.activeSelf, 10f), Build.Screen());
		// Next is clicked only if the panel is still up half a second later.
		Host.Run(0.5f);
		if (ScorePanel.activeSelf) Score.OnChallengeNextButton();
		// An inactive board returns false at once, without waiting.
		return Board.gameObject.activeSelf && Host.RunUntil(() => Board.NextButton.interactable, 4f);
	}
}
