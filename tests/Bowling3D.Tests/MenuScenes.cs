// The host's part for the menus: the screens that the main menu, the game mode and the challenge menus open.
// The profile, shop, room selection and world map screens are plain prefabs, named as their canvases.
using UnityEngine;
using UnityEngine.UI;

public static class MenuScenes
{
	/// <summary>Menu_Scene on a later start: the UI manager opens the main menu, whose links lead to the other screens.</summary>
	public static UIManagerScript Load()
	{
		// isFirstEnter is set before the scene loads, so the UI manager takes the later-start path
		// and opens the main menu.
		PlayerPrefs.SetInt("isFirstEnter", 1);
		UIManagerScript ui = MenuScene.Load();
		MainMenu menu = ui.main_Menu.GetComponent<MainMenu>();
		// The main menu's links are filled with prefabs; tests find each opened screen as the
		// prefab name plus (Clone).
		menu.profileMenu = Build.Prefab("ProfileCanvas");
		menu.shopcanvas = Build.Prefab("ShopCanvas");
		menu.gameMode = GameModePrefab(ui.main_Menu);
		menu.wIPMenu = WIPPrefab(ui.main_Menu);
		// One frame lets the main menu run with these links in place before the caller uses it.
		Host.Step();
		return ui;
	}

	public static GameObject GameModePrefab(GameObject mainMenu)
	{
		// Builds the game mode canvas: its panel with an animator, the buttons and their images, a
		// hidden loading object, and the room selection and challenge prefabs that its clicks
		// open.
		GameObject prefab = Build.Prefab("GameModeCanvas");
		GameModeSelScript mode = prefab.AddComponent<GameModeSelScript>();
		mode.mainMenu = mainMenu;
		mode.GameMPanel = Build.Obj("GameModePanel", prefab);
		mode.GameMPanel.AddComponent<Animator>();
		mode.practiceBtn = Build.Button("PracticeButton", mode.GameMPanel);
		mode.challengeBtn = Build.Button("ChallengeButton", mode.GameMPanel);
		mode.backBtn = Build.Button("BackButton", mode.GameMPanel);
		mode.practice = mode.practiceBtn.GetComponent<Image>();
		mode.challenge = mode.challengeBtn.GetComponent<Image>();
		mode.back = mode.backBtn.GetComponent<Image>();
		// The two-player button is only a child of the panel and is not set on a field.
		Build.Button("twooPlayer", mode.GameMPanel);
		mode.TutorialBtn = Build.Button("TutorialButton", mode.GameMPanel).GetComponent<Image>();
		mode.load = Build.Inactive("Loading", prefab);
		mode.RoomSelectionObject = Build.Prefab("RoomSelectionCanvas");
		// The challenge prefab gets this canvas and the room selection prefab, which are the
		// screens its back and speed play clicks open.
		mode.challangMode = ChallengePrefab(prefab, mode.RoomSelectionObject);
		return prefab;
	}

	public static GameObject ChallengePrefab(GameObject gameMode, GameObject roomSelection)
	{
		GameObject prefab = Build.Prefab("ChallengeCanvas");
		ChallanheMode challenge = prefab.AddComponent<ChallanheMode>();
		challenge.GameModeObj = gameMode;
		challenge.RoomSelectionObject = roomSelection;
		challenge.worldObj = Build.Prefab("WorldMapCanvas");
		challenge.challangePanel = Build.Obj("ChallengePanel", prefab);
		challenge.challangePanel.AddComponent<Animator>();
		challenge.SpeedPlayBtn = Build.Button("SpeedPlayButton", challenge.challangePanel);
		challenge.AIchaalngebtn = Build.Button("AIChallengeButton", challenge.challangePanel);
		challenge.worldBtn = Build.Button("WorldButton", challenge.challangePanel);
		challenge.backBtn = Build.Button("BackButton", challenge.challangePanel);
		// img follows the button order below: speed play, AI, world, back.
		challenge.img = new Image[4];
		GameObject[] buttons = { challenge.SpeedPlayBtn, challenge.AIchaalngebtn, challenge.worldBtn, challenge.backBtn };
		for (int i = 0; i < 4; i++) challenge.img[i] = buttons[i].GetComponent<Image>();
		// The two Locked children mark the AI and world challenges; MenuTests checks whether they
		// are active.
		challenge.AiLockedimage = Build.Obj("Locked", challenge.AIchaalngebtn);
		challenge.WorldchallengeLocked = Build.Obj("Locked", challenge.worldBtn);
		// Both messages start hidden. The unlock message holds Yes and No, the not-enough-coins
		// message holds Ok, and yesNoOk keeps that order.
		challenge.EnoughCoinMsgObj = Build.Inactive("UnlockMessage", prefab);
		challenge.NotEnoughCoinMsgObj = Build.Inactive("NotEnoughCoinsMessage", prefab);
		challenge.yesNoOk = new Image[] {
			Build.Button("YesButton", challenge.EnoughCoinMsgObj).GetComponent<Image>(),
			Build.Button("NoButton", challenge.EnoughCoinMsgObj).GetComponent<Image>(),
			Build.Button("OkButton", challenge.NotEnoughCoinMsgObj).GetComponent<Image>() };
		return prefab;
	}

	public static GameObject WIPPrefab(GameObject mainMenu)
	{
		// Work-in-progress canvas with one back button, linked to the main menu object it returns
		// to.
		GameObject prefab = Build.Prefab("WIPCanvas");
		WIPScript wip = prefab.AddComponent<WIPScript>();
		wip.main_Menu = mainMenu;
		wip.backBtn = Build.Button("BackButton", prefab);
		wip.backImg = wip.backBtn.GetComponent<Image>();
		return prefab;
	}

	/// <summary>The achievements canvas: for each of the 21, its locked and collected labels and its reward button, all hidden.</summary>
	public static GameObject AchievementsPrefab(GameObject profileCanvas)
	{
		GameObject prefab = Build.Prefab("AchievementCanvas");
		AchivmentScript achievements = prefab.AddComponent<AchivmentScript>();
		achievements.profilecanvas = profileCanvas;
		achievements.backButton = Build.Button("BackButton", prefab);
		achievements.backBtn = achievements.backButton.GetComponent<Image>();
		achievements.lockedTxt = new Text[21];
		achievements.collectedtxt = new Text[21];
		achievements.rewardBtn = new GameObject[21];
		// Row i holds achievement i + 1, so Achievement3 is index 2; all labels and buttons start
		// hidden for the script to show the ones that apply.
		for (int i = 0; i < 21; i++)
		{
			GameObject row = Build.Obj("Achievement" + (i + 1), prefab);
			achievements.lockedTxt[i] = Build.Text("Locked", row, "LOCKED");
			achievements.collectedtxt[i] = Build.Text("Collected", row, "COLLECTED");
			achievements.rewardBtn[i] = Build.Button("RewardButton", row);
			achievements.lockedTxt[i].gameObject.SetActive(false);
			achievements.collectedtxt[i].gameObject.SetActive(false);
			achievements.rewardBtn[i].SetActive(false);
		}
		return prefab;
	}
}

/// <summary>Stands in for the ad script on an Ads object: records the messages it gets.</summary>
public class AdsReceiver : MonoBehaviour
{
	/// <summary>
	/// Counts the ShowMoreGames messages; the method is private and is reached by its name.
	/// </summary>
	public int moreGames;
	void ShowMoreGames() { moreGames++; }
}
