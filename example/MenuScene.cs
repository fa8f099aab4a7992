// The host's part for the first scene, "Menu_Scene": the sound manager, the canvas with its loading screen,
// and the UI manager with the profile creation and main menu prefabs.
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	/// <summary>
	/// Builds the menu scene and returns its UI manager. Objects made with Build.Obj and no parent
	/// are in the scene at once. Everything built under a Build.Prefab stays outside it, and the
	/// frame loop does not wake those scripts until a copy is placed in the scene.
	/// </summary>
	public static UIManagerScript Load()
	{
		// The level name is set before any frame runs, so scripts that read it in Awake or Start
		// already see the menu scene.
		Application.loadedLevelName = "Menu_Scene";
		Build.SoundManager();

		// Preload is a prefab, so its LoadingScript and Tip text stay out of the scene until a
		// copy is made.
		GameObject preload = Build.Prefab("Preload");
		LoadingScript loading = preload.AddComponent<LoadingScript>();
		loading.text1 = Build.Text("Tip", preload);
		CanvasScript canvas = Build.Obj("Canvas").AddComponent<CanvasScript>();
		canvas.preload = preload;

		UIManagerScript manager = Build.Obj("UIManager").AddComponent<UIManagerScript>();
		// Order matters here. The main menu is built first because the profile canvas takes it as
		// MainMenu_Manager, and NoInternetmsg is read from the MainMenu component that
		// MainMenuPrefab fills in last.
		manager.main_Menu = MainMenuPrefab();
		manager.profile = ProfileCreationPrefab(manager.main_Menu);
		manager.NoInternetmsg = manager.main_Menu.GetComponent<MainMenu>().NoInterNetmessage;
		return manager;
	}

	/// <summary>The main menu canvas with its buttons.</summary>
	public static GameObject MainMenuPrefab()
	{
		GameObject prefab = Build.Prefab("MainMenuCanvas");
		MainMenu menu = prefab.AddComponent<MainMenu>();
		menu.menu = Build.Obj("Menu", prefab);
		menu.profileBtn = Build.Button("ProfileButton", menu.menu);
		menu.shopBtn = Build.Button("ShopButton", menu.menu);
		menu.playBtn = Build.Button("PlayButton", menu.menu);
		menu.moreBtn = Build.Button("MoreGamesButton", menu.menu);
		menu.noAdsBtn = Build.Button("RemoveAdsButton", menu.menu);
		// One button object is stored in both dailybtnBtn and bonusBtn.
		menu.dailybtnBtn = menu.bonusBtn = Build.Button("DailyBonusBtn", menu.menu);
		Build.Text("Title", menu.menu, "BOWLING 3D");
		menu.dailybonus = DailyBonusPanel(prefab, menu.menu);
		// The remove-ads panel starts inactive, so its confirm and cancel buttons are not on
		// screen until it is activated.
		menu.noAdsMenu = Build.Inactive("RemoveAdsPanel", prefab);
		menu.confirmBtn = Build.Button("ConfirmButton", menu.noAdsMenu);
		menu.cancelBtn = Build.Button("CancelButton", menu.noAdsMenu);
		menu.confirmImg = menu.confirmBtn.GetComponent<Image>();
		menu.cancelImg = menu.cancelBtn.GetComponent<Image>();
		menu.Ads = new GameObject[] { Build.Obj("Ads", prefab) };
		menu.Inapp = Build.Obj("InAppPurchase", prefab).AddComponent<InAppPurchase>();
		menu.NoInterNetmessage = NoInternetPrefab();
		return prefab;
	}

	/// <summary>The main menu's daily bonus panel: the five days, the coins, collect, the countdown and back.</summary>
	static GameObject DailyBonusPanel(GameObject prefab, GameObject menu)
	{
		GameObject panel = Build.Inactive("DailyBonus", prefab);
		DailyOptionMenu daily = panel.AddComponent<DailyOptionMenu>();
		daily.dailybonus = panel;
		daily.menu = menu;
		daily.backBtn = Build.Button("BackButton", panel);
		daily.collectBtn = Build.Button("CollectButton", panel).GetComponent<Button>();
		daily.coinsImage = new Image[5];
		// i from 0 to 4 makes Day1 to Day5 in coinsImage[0] to coinsImage[4].
		for (int i = 0; i < 5; i++) daily.coinsImage[i] = Build.Image("Day" + (i + 1), panel);
		daily.coinsdisplay = Build.Text("Bonus", panel);
		daily.daycount = Build.Text("DayCount", panel);
		daily.CoinsCount = Build.Text("Coins", panel);
		// The hour, minute and second labels sit under the inactive Timer, so the screen listing
		// skips them until Timer is activated.
		daily.timermsg = Build.Inactive("Timer", panel);
		daily.hoursLabel = Build.Text("Hours", daily.timermsg);
		daily.minLabel = Build.Text("Minutes", daily.timermsg);
		daily.secLabel = Build.Text("Seconds", daily.timermsg);
		daily.DailyAnim = Build.Obj("DailyAnim", panel);
		daily.DailyAnim.AddComponent<Animation>();
		daily.CoinCollectionAnim = Build.Inactive("CoinCollection", panel);
		daily.achievementText = Build.Text("AchievementText", Build.Inactive("Achievement", panel));
		return panel;
	}

	/// <summary>The no-internet message with its OK button.</summary>
	public static GameObject NoInternetPrefab()
	{
		GameObject prefab = Build.Prefab("NoInternetMessage");
		Build.Text("Message", prefab, "NO INTERNET CONNECTION");
		prefab.AddComponent<NoInternetConnection>().OkButton = Build.Button("OkButton", prefab);
		return prefab;
	}

	/// <summary>The profile creation canvas: the name entry, then the flag selection, flags tested against the CubeObject.</summary>
	public static GameObject ProfileCreationPrefab(GameObject mainMenu)
	{
		GameObject prefab = Build.Prefab("ProfileCreateCanvas");
		CreateProfile create = prefab.AddComponent<CreateProfile>();
		create.MainMenu_Manager = mainMenu;
		// preloadPref is this profile canvas prefab itself, not the Preload prefab made in Load.
		create.preloadPref = prefab;
		create.createmenu = Build.Obj("CreateMenu", prefab);
		Build.Text("Title", create.createmenu, "ENTER YOUR NAME");
		create.EditText = Build.Text("NameText", create.createmenu);
		create.flagSelMenu = Build.Inactive("FlagSelection", prefab);
		GameObject done = Build.Button("DoneButton", create.createmenu);
		GameObject next = Build.Button("NextButton", create.flagSelMenu);
		// The Next button starts inactive inside the already inactive FlagSelection, so activating
		// the selection alone does not show it. Each FlagScale receives it as NextButton.
		next.SetActive(false);
		create.img = new Image[] { done.GetComponent<Image>(), next.GetComponent<Image>() };
		create.sc = Build.Obj("FlagScroll", create.flagSelMenu).AddComponent<ScrollRect>();
		create.sc.content = (RectTransform)Build.Obj("Flags", create.sc.gameObject).transform;
		GameObject prevArrow = Build.Button("PrevArrow", create.flagSelMenu), nextArrow = Build.Button("NextArrow", create.flagSelMenu);
		for (int i = 1; i <= 3; i++)
		{
			GameObject flag = Build.Obj("Flag" + i, create.sc.content.gameObject);
			// Flags 1 to 3 sit at x 0, 480 and 960 in the scroll content.
			flag.transform.localPosition = new Vector3(480 * (i - 1), 0, 0);
			FlagScale scale = flag.AddComponent<FlagScale>();
			scale.index = i;
			scale.NextButton = next;
			scale.prev = prevArrow;
			scale.next = nextArrow;
		}
		// The cube is at world (0, 0, 100), and its 100 by 100 by 10 box spans x and y from -50 to
		// 50 and z from 95 to 105, so only Flag1, at x 0, lies within its x range. Raycasts skip
		// it while FlagSelection is inactive.
		GameObject cube = Build.Obj("CubeObject", create.flagSelMenu, "CubeObject");
		cube.transform.position = new Vector3(0, 0, 100);
		cube.AddComponent<BoxCollider>().size = new Vector3(100, 100, 10);
		return prefab;
	}
}
