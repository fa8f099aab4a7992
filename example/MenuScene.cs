// The host's part for the first scene, "Menu_Scene": the sound manager, the canvas with its loading screen,
// and the UI manager with the profile creation and main menu prefabs.
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	public static UIManagerScript Load()
	{
		Application.loadedLevelName = "Menu_Scene";
		Build.SoundManager();

		GameObject preload = Build.Prefab("Preload");
		LoadingScript loading = preload.AddComponent<LoadingScript>();
		loading.text1 = Build.Text("Tip", preload);
		CanvasScript canvas = Build.Obj("Canvas").AddComponent<CanvasScript>();
		canvas.preload = preload;

		UIManagerScript manager = Build.Obj("UIManager").AddComponent<UIManagerScript>();
		manager.main_Menu = MainMenuPrefab();
		manager.profile = ProfileCreationPrefab(manager.main_Menu);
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
		menu.dailybtnBtn = Build.Button("DailyBonusButton", menu.menu);
		Build.Text("Title", menu.menu, "BOWLING 3D");
		return prefab;
	}

	/// <summary>The profile creation canvas: the name entry, then the flag selection, flags tested against the CubeObject.</summary>
	public static GameObject ProfileCreationPrefab(GameObject mainMenu)
	{
		GameObject prefab = Build.Prefab("ProfileCreateCanvas");
		CreateProfile create = prefab.AddComponent<CreateProfile>();
		create.MainMenu_Manager = mainMenu;
		create.createmenu = Build.Obj("CreateMenu", prefab);
		Build.Text("Title", create.createmenu, "ENTER YOUR NAME");
		create.EditText = Build.Text("NameText", create.createmenu);
		create.flagSelMenu = Build.Inactive("FlagSelection", prefab);
		GameObject done = Build.Button("DoneButton", create.createmenu);
		GameObject next = Build.Button("NextButton", create.flagSelMenu);
		next.SetActive(false);
		create.img = new Image[] { done.GetComponent<Image>(), next.GetComponent<Image>() };
		create.sc = Build.Obj("FlagScroll", create.flagSelMenu).AddComponent<ScrollRect>();
		create.sc.content = (RectTransform)Build.Obj("Flags", create.sc.gameObject).transform;
		GameObject prev = Build.Button("PrevArrow", create.flagSelMenu), following = Build.Button("NextArrow", create.flagSelMenu);
		for (int i = 1; i <= 3; i++)
		{
			GameObject flag = Build.Obj("Flag" + i, create.sc.content.gameObject);
			flag.transform.localPosition = new Vector3(480 * (i - 1), 0, 0);
			FlagScale scale = flag.AddComponent<FlagScale>();
			scale.index = i;
			scale.NextButton = next;
			scale.prev = prev;
			scale.next = following;
		}
		GameObject cube = Build.Obj("CubeObject", create.flagSelMenu, "CubeObject");
		cube.transform.position = new Vector3(0, 0, 100);
		cube.AddComponent<BoxCollider>().size = new Vector3(100, 100, 10);
		return prefab;
	}
}
