// The host's part for the shop screens: each canvas a prefab, built as far as its script touches it; fields set by name, as a scene does.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class ShopScenes
{
	/// <summary>
	/// One highlight material is shared by every shop and the room choice.
	/// </summary>
	public static readonly Material High = new Material("BtnHighLight");

	/// <summary>The sound manager every scene has, and a player with these coins who owns the first of each item, as a new player starts.</summary>
	public static void Player(int coins)
	{
		Build.SoundManager();
		PlayerPrefs.SetInt("TotalCoinsGet", coins);
		// A value of 1 means owning the first item of that kind.
		foreach (string key in new[] { "UnlockBall", "UnlockPin", "UnlockRoom", "UnlockTrail", "UnlockPower" }) PlayerPrefs.SetInt(key, 1);
	}

	/// <summary>
	/// GetField finds only public fields. A field the script lacks, or a misspelt name, is skipped
	/// silently, so one builder serves scripts with different fields.
	/// </summary>
	static void Set(object o, string field, object value) { o.GetType().GetField(field)?.SetValue(o, value); }

	/// <summary>The shop hub with its six shops, each shop's back leading to it, and the main menu (whose shop button opens it).</summary>
	public static GameObject Hub()
	{
		GameObject hub = Build.Prefab("ShopCanvas");
		ShopMenuScript menu = hub.AddComponent<ShopMenuScript>();
		menu.mainMenu = MenuScene.MainMenuPrefab();
		// The main menu's shop button opens this hub.
		menu.mainMenu.GetComponent<MainMenu>().shopcanvas = hub;
		// Item counts: 7 balls, 6 pins, 4 rooms, 3 trails, 3 powers.
		menu.ballShop = Items(Shop<ShopBallScript>("ShopBallCanvas", hub), "ballBtn", "ballBG", 7);
		menu.pinsShop = Items(Shop<ShopPinsScript>("ShoppinsCanvas", hub), "pins", "pinsBg", 6);
		menu.roomShop = Items(Shop<ShopRoomScript>("ShopRoomCanvas", hub), "room", "roomBg", 4);
		menu.trailsShop = Items(Shop<ShoptrailsballScript>("ShopBallTrailsCanvas", hub), "trailButton", "TrailBg", 3);
		ShopBallPowerScript power = Shop<ShopBallPowerScript>("ShopBallPowerCanvas", hub);
		Items(power, "", "", 3);
		// The power script takes each item as a separate field, found among the children Items
		// just built. A missing child makes transform.Find return null and this line throw.
		power.powerball60 = Child(power, "Item1").GetComponent<Button>();
		power.powerball80 = Child(power, "Item2").GetComponent<Button>();
		power.powerball100 = Child(power, "Item3").GetComponent<Button>();
		power.powerball60bg = Child(power, "Bg1");
		power.powerball80bg = Child(power, "Bg2");
		power.powerball100bg = Child(power, "Bg3");
		menu.powerShop = power.gameObject;
		ShopCoinsScript coins = Shop<ShopCoinsScript>("ShopCoinsCanvas", hub);
		coins.Coins100 = Build.Button("Item1", coins.gameObject);
		coins.Coins5000 = Build.Button("Item2", coins.gameObject);
		coins.Coins25000 = Build.Button("Item3", coins.gameObject);
		coins.Coins60000 = Build.Button("Item4", coins.gameObject);
		coins.InApp = Build.Obj("Billing", coins.gameObject).AddComponent<InAppPurchase>();
		coins.UnityRew = Build.Obj("RewardedVideo", coins.gameObject).AddComponent<UnityAdsRewardedButton>();
		coins.NoInternetmsg = Build.Prefab("NoInternetMessage");
		menu.coinsShop = coins.gameObject;
		return hub;
	}

	/// <summary>n items (a button with a name and a status text) and their selection backgrounds Bg1..Bgn.</summary>
	static GameObject Items(MonoBehaviour shop, string items, string bgs, int n)
	{
		Button[] buttons = new Button[n];
		GameObject[] bg = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			GameObject item = Build.Button("Item" + (i + 1), shop.gameObject);
			Build.Text("Name", item);
			Build.Text("Status", item, "LOCKED");
			buttons[i] = item.GetComponent<Button>();
			// Selection backgrounds start inactive.
			bg[i] = Build.Inactive("Bg" + (i + 1), shop.gameObject);
		}
		Set(shop, items, buttons);
		Set(shop, bgs, bg);
		return shop.gameObject;
	}
	static GameObject Child(MonoBehaviour shop, string name) { return shop.transform.Find(name).gameObject; }

	/// <summary>The ball change panel of a game scene (inactive until the game's ball change button opens it), with the game's ball.</summary>
	public static BallChange BallChange()
	{
		// The name matches an instantiated game ball, so Find locates it.
		GameObject ball = Build.Obj("BowlingBall(Clone)");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Renderer>();
		// No hub: the ball change panel has no shop menu to return to.
		BallChange change = Shop<BallChange>(Build.Inactive("BallChangePanel"), null);
		Items(change, "ballBtn", "ballBg", 7);
		// Texture i belongs to ball i+1, so ball 7 uses ballTexture[6].
		change.ballTexture = new Texture[7];
		for (int i = 0; i < 7; i++) change.ballTexture[i] = new Texture("Ball" + (i + 1));
		change.ballChangeButton = Build.Button("BallChangeButton").GetComponent<Button>();
		// A SoundManager must already exist, or GameObject.Find returns null here.
		change.soundManager = GameObject.Find("SoundManager");
		return change;
	}

	/// <summary>The older ball or room screen: five items (the first shown), next, back, buy.</summary>
	public static GameObject OldShop(Type type, string items, string buy)
	{
		GameObject canvas = Old(type);
		GameObject[] shown = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			shown[i] = Build.Obj("Item" + (i + 1), canvas);
			shown[i].AddComponent<Animation>();
			shown[i].SetActive(i == 0);
		}
		MonoBehaviour shop = (MonoBehaviour)canvas.GetComponent(type);
		Set(shop, items, shown);
		Set(shop, "nextBtn", Build.Button("Next", canvas));
		// Back starts inactive because the first item has nothing before it.
		Set(shop, "backBtn", Build.Inactive("Back", canvas));
		Set(shop, buy, Build.Button("Buy", canvas));
		return canvas;
	}
	/// <summary>An older screen's script with its coin text, click sound and the shop menu.</summary>
	public static GameObject Old(Type type)
	{
		GameObject canvas = Build.Prefab(type.Name + "Canvas");
		canvas.AddComponent<AudioSource>();
		Component shop = canvas.AddComponent(type);
		Set(shop, "coinText", Build.Text("Coins", canvas));
		Set(shop, "btnClick", new AudioClip("click"));
		// Each older screen builds its own hub, which its back opens.
		Set(shop, "shopmenupref", Hub());
		return canvas;
	}

	/// <summary>The room choice: four rooms on the scroll content one arrow step (2200) apart, the RoomCenter in front of the first.</summary>
	public static GameObject RoomSelection()
	{
		GameObject canvas = Build.Prefab("RoomSelectionCanvas");
		Room_Selection r = canvas.AddComponent<Room_Selection>();
		r.btnHighLt = High;
		r.CoinColectionText = Build.Text("Coins", canvas);
		r.AlertMsgpanel = Build.Inactive("Alert", canvas);
		r.BuyMsgText = Build.Text("BuyText", r.AlertMsgpanel);
		r.YesBtn = Build.Button("Yes", r.AlertMsgpanel);
		r.NoBtn = Build.Button("No", r.AlertMsgpanel);
		r.OkBtn = Build.Button("Ok", r.AlertMsgpanel);
		r.NextButton = Build.Button("Next", canvas);
		r.loadingObject = Build.Inactive("Loading", canvas);
		r.LeftArrow = Build.Button("LeftArrow", canvas);
		r.RightArrow = Build.Button("RightArrow", canvas);
		r.backImg = Build.Button("Back", canvas).GetComponent<Image>();
		r.GameMode = Build.Prefab("GameModeCanvas");
		r.ChallangerMode = Build.Prefab("ChallengeModeCanvas");
		r.PlayerSearchingObject = Build.Prefab("PlayerSearching");
		r.sc = Build.Obj("Scroll", canvas).AddComponent<ScrollRect>();
		r.sc.content = (RectTransform)Build.Obj("Rooms", r.sc.gameObject).transform;
		r.PurchesButton = new GameObject[3];
		r.RoomPurchesStatus = new Text[3];
		for (int i = 1; i <= 4; i++)
		{
			GameObject room = Build.Obj("Room" + i, r.sc.content.gameObject);
			// Room n sits at 2200*(n-1), so Room4 is at 6600.
			room.transform.localPosition = new Vector3(2200 * (i - 1), 0, 0);
			RoomShopNextbtn next = room.AddComponent<RoomShopNextbtn>();
			next.index = i;
			next.NextButton = r.NextButton;
			next.priviousArrow = r.LeftArrow;
			next.NextArrow = r.RightArrow;
			// Room 1 is owned from the start and gets no buy button. Rooms 2..4 sit at index n-2
			// of the arrays.
			if (i == 1) continue;
			r.PurchesButton[i - 2] = Build.Button("Buy" + i, room);
			r.RoomPurchesStatus[i - 2] = Build.Text("Status" + i, room, "LOCKED");
		}
		GameObject center = Build.Obj("RoomCenter", canvas, "RoomCenter");
		center.transform.position = new Vector3(0, 0, 10);
		// The collider spans 100 by 100 around the origin, where Room1 sits.
		center.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		return canvas;
	}

	/// <summary>A shop canvas: coin count, back button, and the dialog (Warning with its text and OK, Yes, No).</summary>
	static T Shop<T>(string name, GameObject hub) where T : MonoBehaviour { return Shop<T>(Build.Prefab(name), hub); }
	static T Shop<T>(GameObject canvas, GameObject hub) where T : MonoBehaviour
	{
		T shop = (T)canvas.AddComponent(typeof(T));
		Set(shop, "shopMenu", hub);
		Set(shop, "btnHighLt", High);
		Set(shop, "coinText", Build.Text("Coins", canvas));
		GameObject back = Build.Button("Back", canvas);
		Set(shop, "backBtn", back);
		Set(shop, "backImg", back.GetComponent<Image>());
		GameObject warning = Build.Inactive("Warning", canvas);
		Text text = Build.Text("BuyText", warning);
		Set(shop, "Warning", warning);
		// The same text is set both as a GameObject and as a Text, under two field names.
		Set(shop, "buytxt", text.gameObject);
		Set(shop, "buytext", text);
		foreach (string name in new[] { "Ok", "Yes", "No" })
		{
			GameObject button = Build.Button(name, warning);
			// The buttons start hidden inside the hidden warning. The script shows the ones a
			// dialog needs.
			button.SetActive(false);
			// GameObject fields are lower case ("okbtn"), while Image fields keep the capital
			// ("Okbtn").
			Set(shop, name.ToLower() + "btn", button);
			Set(shop, name + "btn", button.GetComponent<Image>());
		}
		return shop;
	}
}
