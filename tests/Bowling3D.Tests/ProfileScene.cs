// The host's part for the profile screen and the online leaderboard: their canvases as the scenes hold them,
// and the other players on the score server stand-in, added and read through the pages that the game calls.
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class ProfileScene
{
	/// <summary>
	/// Names run Flag1..Flag50, so Flags[k] is named Flag(k+1). The profile test reads a FLAGCOUNT
	/// of 3 back as "Flag3".
	/// </summary>
	public static readonly Sprite[] Flags = Enumerable.Range(1, 50).Select(i => new Sprite("Flag" + i)).ToArray();

	/// <summary>The profile canvas: the profile panel with its texts and buttons, the delete warning with Yes and No.</summary>
	public static GameObject ProfilePrefab()
	{
		GameObject prefab = Build.Prefab("profileCanvas");
		ProfileScript p = prefab.AddComponent<ProfileScript>();
		p.profile = Build.Obj("Profile", prefab);
		p.PlayerName = Build.Text("Name", p.profile);
		p.Rank = Build.Text("Rank", p.profile);
		p.CoinsCount = Build.Text("Coins", p.profile);
		p.HighScore = Build.Text("HighScore", p.profile);
		p.achievementCount = Build.Text("Achievements", p.profile);
		p.FlagImage = Build.Image("Flag", p.profile);
		p.FlagSprite = Flags;
		p.achBtn = Build.Button("AchievementsButton", p.profile);
		p.leadBtn = Build.Button("LeaderboardButton", p.profile);
		p.deleteBtn = Build.Button("DeleteButton", p.profile);
		p.faceBtn = Build.Button("FacebookButton", p.profile);
		p.backBtn = Build.Button("BackButton", p.profile);
		// The images are kept in the order the buttons are listed: achievements, leaderboard,
		// delete, Facebook, back. Reordering either list changes which index belongs to which
		// button.
		p.img = new[] { p.achBtn, p.leadBtn, p.deleteBtn, p.faceBtn, p.backBtn }.Select(b => b.GetComponent<Image>()).ToArray();
		// Warning starts inactive. The tests expect no "Warning" to be found until delete is
		// pressed.
		p.warning = Build.Inactive("Warning", prefab);
		p.yesBtn = Build.Button("YesButton", p.warning);
		p.noBtn = Build.Button("NoButton", p.warning);
		// The profile carries its own main menu and profile creation. Creation points back at this
		// prefab, so deleting the profile can lead to the creation screen.
		p.mainmenu = MenuScene.MainMenuPrefab();
		p.createProfile = MenuScene.ProfileCreationPrefab(p.mainmenu);
		p.createProfile.GetComponent<CreateProfile>().profilemenu = prefab;
		p.leaderboard = LeaderboardPrefab(prefab);
		return prefab;
	}

	/// <summary>The leaderboard canvas: my rank, the individual pages, the national list with its countries, the international list.</summary>
	public static GameObject LeaderboardPrefab(GameObject profile)
	{
		GameObject prefab = Build.Prefab("LeaderBoardMenu");
		LeaderBoardManager lb = prefab.AddComponent<LeaderBoardManager>();
		// One object serves as both the menu and the canvas the manager treats as its own.
		lb.LeaderboardMenu = lb.SelfCanvas = prefab;
		lb.profilemenu = profile;
		lb.LoadingText = Build.Text("Loading", prefab, "LOADING...").gameObject;
		lb.noInternet = Build.Inactive("NoInternet", prefab);
		lb.noInternetNat = Build.Inactive("NoInternetNational", prefab);
		lb.noInternetInt = Build.Inactive("NoInternetInternational", prefab);
		lb.NoData = Build.Inactive("NoData", prefab);
		lb.CountryPanel = Build.Inactive("CountryPanel", prefab);
		lb.selectedCountry = Build.Image("SelectedCountry", prefab);
		lb.flagsprite = Flags;
		lb.IndiBtn = Build.Button("IndividualButton", prefab).GetComponent<Button>();
		lb.NationalBtn = Build.Button("NationalButton", prefab).GetComponent<Button>();
		lb.InterBtn = Build.Button("InternationalButton", prefab).GetComponent<Button>();
		lb.backBtn = Build.Button("BackButton", prefab);
		lb.backBtn1 = lb.backBtn.GetComponent<Image>();
		lb.MyRankPanel = Build.Obj("MyRankPanel", prefab);
		lb.RankFont = Build.Text("MyRank", lb.MyRankPanel);
		lb.MY_RANK = Build.Obj("MyRankRow", lb.MyRankPanel).AddComponent<GridLayoutGroup>();
		lb.PagePanel = Build.Obj("PagePanel", prefab);
		lb.PrevPage = Build.Text("PrevPage", lb.PagePanel);
		lb.CurrentPage = Build.Text("CurrentPage", lb.PagePanel);
		lb.NextPage = Build.Text("NextPage", lb.PagePanel);
		lb.PrevBtn = Build.Button("PrevButton", lb.PagePanel);
		lb.NextBtn = Build.Button("NextButton", lb.PagePanel);
		lb.scrollRect_Ind = List("Individual", prefab, out lb.INDIVIDUAL_ROOT);
		// This is the same transform as the individual rows root, so rows placed here are the ones
		// Rows reads.
		lb.IND_PARENT = lb.INDIVIDUAL_ROOT.transform;
		lb.scrollRect_Nat = List("National", prefab, out lb.NATIONAL_ROOT);
		lb.scrollRect_Int = List("International", prefab, out lb.INTERNATIONAL_ROOT);
		// The two headers and the select-country button are referenced only from this array.
		lb.HideObject = new[] { lb.scrollRect_Ind.gameObject, lb.PagePanel, lb.scrollRect_Nat.gameObject, Build.Obj("NationalHeader", prefab),
			lb.scrollRect_Int.gameObject, Build.Obj("InternationalHeader", prefab), Build.Button("SelectCountryButton", prefab) };
		lb.IND_User = Row<SetScore_IND>("IND_User");
		lb.NAT_User = Row<SetScore_NAT>("NAT_User");
		// The tag is set on the prefab, so every instantiated national row carries "national".
		lb.NAT_User.tag = "national";
		lb.INT_User = Row<SetScore_INT>("INT_User");
		return prefab;
	}

	static ScrollRect List(string name, GameObject parent, out GridLayoutGroup root)
	{
		ScrollRect scroll = Build.Obj(name + "List", parent).AddComponent<ScrollRect>();
		root = Build.Obj(name + "Rows", scroll.gameObject).AddComponent<GridLayoutGroup>();
		// The scroll view moves the rows object, so rows placed under root scroll with it.
		scroll.content = (RectTransform)root.transform;
		return scroll;
	}

	/// <summary>A row of the lists: four texts.</summary>
	static GameObject Row<T>(string name) where T : SetScore_IND, new()
	{
		GameObject row = Build.Prefab(name);
		row.AddComponent<T>();
		// Highlighted reads child 0, which is Column1.
		for (int i = 1; i <= 4; i++) Build.Text("Column" + i, row);
		return row;
	}

	/// <summary>What a list shows: each row's texts, joined by spaces.</summary>
	public static string[] Rows(Component root)
	{
		// Rows come in child order and texts in hierarchy order. An empty text still adds a slot,
		// which shows as a double space.
		return root.transform.Cast<Transform>().Select(row => string.Join(" ", row.GetComponentsInChildren<Text>().Select(t => t.text))).ToArray();
	}
	/// <summary>
	/// Only the first column's colour is checked.
	/// </summary>
	public static bool Highlighted(Transform row) { return row.GetChild(0).GetComponent<Text>().color == Color.yellow; }
}

/// <summary>The score server stand-in, through the pages that the game calls: other players, and what it holds.</summary>
public static class ScoreBoard
{
	const string Url = "http://leaderboard.example/leaderboard/bowling3d/";

	/// <summary>
	/// Blocks the calling thread, checking every 5 ms, until the request finishes. Any error
	/// returns null, so callers can tell a failure from an empty body.
	/// </summary>
	public static string Get(string page)
	{
		WWW w = new WWW(Url + page);
		while (!w.isDone) Thread.Sleep(5);
		return w.error == null ? w.text : null;
	}

	/// <summary>Registers a player as the game does (addscore.php with the game's hash); returns the uid.</summary>
	public static string Add(string name, long score, string country)
	{
		// The "N" format gives 32 hex digits after the "T". Each call yields a fresh uid, so
		// players left from earlier runs never collide.
		string uid = "T" + Guid.NewGuid().ToString("N");
		// The hash covers name, then score, then the key, concatenated in that order to match what
		// the game sends. For example, "ACE" with 70 hashes "ACE70" followed by the key.
		string hash = MD5Test.Md5Sum(name + score + "YOUR_SECRET_KEY");
		// Only the name is escaped. Country and uid go in raw, so they must stay URL-safe.
		if (Get("addscore.php?uname=" + WWW.EscapeURL(name) + "&uscore=" + score + "&ucountry=" + country + "&hash=" + hash + "&uid=" + uid) == null)
			throw new InvalidOperationException("addscore refused");
		return uid;
	}

	/// <summary>The player's row as the board holds it ("name score country"), or null.</summary>
	public static string Player(string uid)
	{
		// If Get returned null, Parse throws, so an unreachable server fails here rather than
		// reporting "no player".
		JsonElement rows = JsonDocument.Parse(Get("my_rank.php?uid=" + uid)).RootElement.GetProperty("scores");
		// The score is written as its raw JSON text, for example "ACE 70 1".
		return rows.GetArrayLength() == 0 ? null : rows[0].GetProperty("name").GetString() + " " + rows[0].GetProperty("score") + " " + rows[0].GetProperty("country").GetString();
	}

	/// <summary>A power of ten above every score and every country's points that the board holds
	/// (players stay on the board across tests), so that a test's players take the top places.</summary>
	public static long Above()
	{
		// The first entry of each list is taken as its highest value.
		JsonElement top = JsonDocument.Parse(Get("rec.php?uid=")).RootElement.GetProperty("scores");
		JsonElement countries = JsonDocument.Parse(Get("internationaljson.php")).RootElement.GetProperty("international");
		long most = Math.Max(top.GetArrayLength() > 0 ? top[0].GetProperty("score").GetInt64() : 0,
			countries.GetArrayLength() > 0 ? countries[0].GetProperty("points").GetInt64() : 0);
		// Strictly above: a most of 0 gives 10000, 12345 gives 100000, and exactly 10000 also
		// gives 100000.
		long above = 10000;
		while (above <= most) above *= 10;
		return above;
	}
}
