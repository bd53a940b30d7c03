// Scenes 3 and 4: the main menu, and the level and race select on their two cameras. Every button
// has a box collider for the menus' ray casts, and no two shown buttons overlap; texts and icons
// have no collider.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A drawn quad of w x h units that a ray cast can hit.</summary>
	static Transform Button(string name, Transform parent, float x, float y, float w, float h)
	{
		Transform t = Quad(name, parent, x, y, w, h);
		t.gameObject.AddComponent(typeof(BoxCollider));
		return t;
	}
	static Material NamedMaterial(string name)
	{
		Material m = new Material((Shader)null);
		m.name = name;
		return m;
	}

	/// <summary>Scene 3: the four location panels over their percentages, the race panel, the control-mode and skater
	/// buttons, the full-screen buy-now panel in front with its buy button, the loading panel and the sounds.</summary>
	static void BuildMenuA()
	{
		MainCamera("Main Camera", 0, 0);
		MenuScript_A menu = Script<MenuScript_A>("MenuA");
		menu.locationButtons = new Transform[4];
		menu.percent3DTexts = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			menu.locationButtons[i] = Button("Location" + (i + 1) + "Button", null, -184 + 92 * i, 30, 84, 110);
			menu.percent3DTexts[i] = Text("Location" + (i + 1) + "Percent", null, -184 + 92 * i, -45, "");
		}
		menu.raceButton = Button("RacePanelButton", null, 184, 30, 84, 110);
		menu.controlModeButton = Button("ControlModeButton", null, 0, -110, 160, 40);
		menu.controlMode3DText = Text("ControlModeText", null, 0, -110, "");
		menu.skaterButton = Button("SkaterButton", null, 150, -110, 120, 40);
		menu.skater3DText = Text("SkaterText", null, 150, -110, "");
		menu.buyNowPanelParent = Make("BuyNowPanel", null, 0, 0, -10);
		Quad("BuyNowBackground", menu.buyNowPanelParent, 0, 0, 480, 320);
		menu.buyNowButton = Button("BuyNowPanelButton", menu.buyNowPanelParent, 0, -80, 160, 50);
		menu.loadingPanelParent = Quad("LoadingPanel", null, 0, 0, 200, 60);
		menu.loadingPanel3DText = Text("LoadingText", menu.loadingPanelParent, 0, 0, "Loading");
		menu.soundButtonPress = Sound("SoundButtonPress");
		menu.soundMenuMusicA = Sound("SoundMenuMusic");
	}

	/// <summary>Scene 4: the level select on the camera at x 0 and the race select on the camera at x 1000. The
	/// grids grow from their masters, right by 90 and down by 85 (lite: 120 and 70, 15 higher).</summary>
	static void BuildMenuB()
	{
		MenuScript_B menu = Script<MenuScript_B>("MenuB");
		menu.levelSelectMenuCamera = MainCamera("LevelSelectCamera", 0, 0);
		menu.raceMenuCamera = MainCamera("RaceCamera", 1000, 0);
		menu.raceMenuCamera.enabled = false;

		menu.levelSelectBackground = Quad("LevelSelectBackground", null, 0, 0, 480, 320);
		menu.levelSelectTitle = Quad("LevelSelectTitle", null, 0, 135, 200, 30);
		menu.levelSelectBackButton = Button("LevelSelectBackButton", null, -176, 130, 36, 36);
		menu.levelSelectButton_MASTER = Button("LevelButton", null, -180, 60, 70, 60);
		menu.levelSelectButtonLocked_MASTER = Quad("LevelButtonLocked", null, -180, 60, 70, 60);
		menu.levelSelectButtonNumber_MASTER = Text("LevelNumber", null, -180, 60, "");
		menu.levelSelectButtonHighlighted = Quad("LevelButtonHighlighted", null, -180, 60, 78, 68);
		menu.achievementTokenMaster = Quad("AchievementToken", null, -200, 40, 12, 12);
		menu.achievementScoreMaster = Quad("AchievementScore", null, -180, 40, 12, 12);
		menu.achievementLivesMaster = Quad("AchievementLives", null, -160, 40, 12, 12);
		menu.levelSelectHourglass = Quad("LevelSelectHourglass", null, 200, -130, 32, 32);
		menu.levelSelectBuyNow = Button("BuyNowButton", null, -90, -110, 120, 40);
		menu.levelSelectEarn = Button("EarnButton", null, 90, -110, 120, 40);
		menu.stokensCount3DText = Text("StokensCount", null, 175, -100, "");
		menu.stokensRequired3DText = Text("StokensRequired", null, 175, -125, "");
		menu.LITE_congratulationsUNLOCKED = Quad("CongratulationsUnlocked", null, 0, 0, 300, 100);
		menu.loadingPanelParent = Quad("LoadingPanel", null, 0, 0, 200, 60);
		menu.loadingPanel3DText = Text("LoadingText", menu.loadingPanelParent, 0, 0, "Loading");
		menu.levelSelectLocation1Material = NamedMaterial("Location1Title");
		menu.levelSelectLocation2Material = NamedMaterial("Location2Title");
		menu.levelSelectLocation3Material = NamedMaterial("Location3Title");
		menu.levelSelectLocation4Material = NamedMaterial("Location4Title");
		menu.levelSelectLocationLITEMaterial = NamedMaterial("LiteBackground");
		menu.levelSelectTitleLITEMaterial = NamedMaterial("LiteTitle");

		menu.raceBackground = Quad("RaceBackground", null, 1000, 0, 480, 320);
		menu.raceBackButton = Button("RaceBackButton", null, 824, 130, 36, 36);
		menu.racePagePrevButton = Button("RacePrevButton", null, 834, -126, 50, 30);
		menu.racePageNextButton = Button("RaceNextButton", null, 1166, -126, 50, 30);
		menu.racePageDotPage1 = Quad("RacePageDot1", null, 990, -140, 8, 8);
		menu.racePageDotPage2 = Quad("RacePageDot2", null, 1010, -140, 8, 8);
		menu.racePageDotPageSelected = Quad("RacePageDotSelected", null, 990, -140, 10, 10);
		menu.raceButton_MASTER = Button("RaceButton", null, 820, 85, 70, 50);
		menu.raceButtonLocked_MASTER = Quad("RaceButtonLocked", null, 820, 85, 70, 50);
		menu.raceButtonNumber_MASTER = Text("RaceNumber", null, 820, 85, "");
		menu.achievementFlag1Master = Quad("Flag1", null, 1000, 300, 10, 10);
		menu.achievementFlag2Master = Quad("Flag2", null, 1000, 300, 10, 10);
		menu.achievementFlag3Master = Quad("Flag3", null, 1000, 300, 10, 10);
		menu.raceHourglass = Quad("RaceHourglass", null, 1200, -130, 32, 32);

		menu.soundButtonPress = Sound("SoundButtonPress");
		menu.soundMenuMusicB = Sound("SoundMenuMusic");
		menu.soundCongratulations = Sound("SoundCongratulations");
		menu.debugStuff = Make("DebugStuff", null, 0, 0, 0, typeof(GUIText)).guiText;
		menu.debugText = Make("DebugText", null, 0, 0, 0, typeof(GUIText)).guiText;
		foreach (Transform master in new Transform[] { menu.levelSelectButton_MASTER, menu.levelSelectButtonLocked_MASTER, menu.levelSelectButtonNumber_MASTER,
			menu.achievementTokenMaster, menu.achievementScoreMaster, menu.achievementLivesMaster, menu.raceButton_MASTER, menu.raceButtonLocked_MASTER,
			menu.raceButtonNumber_MASTER, menu.achievementFlag1Master, menu.achievementFlag2Master, menu.achievementFlag3Master })
			Engine.MakePrefab(master.gameObject);
	}
}
