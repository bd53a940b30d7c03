// The menus: the main menu (scene 3) and the level and race select (scene 4), through the host.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Screen points of the layout in example/MenuScenes.cs.
	static void TapPanel(Play play, int panel) { play.host.Tap(56 + 92 * (panel - 1), 190); }
	static void TapLite(Play play, int slot) { play.host.Tap(60 + 120 * (slot % 4), 235 - 70 * (slot / 4)); }
	static void TapFull(Play play, int slot) { play.host.Tap(60 + 90 * (slot % 5), 220 - 85 * (slot / 5)); }
	static void TapRace(Play play, int slot) { play.host.Tap(60 + 90 * (slot % 5), 245 - 85 * (slot / 5)); }

	/// <summary>The main menu on the saved game as it stands, a tap on a panel, and scene 4 loaded.</summary>
	static void OpenPanel(Play play, int panel)
	{
		play.Load(3);
		play.Frames(1);
		TapPanel(play, panel);
		play.host.Wait(2);
		Assert.Equal(4, play.Scene);
	}
	/// <summary>A player of the full version: the saved defaults, then the unlock the offer wall gives.</summary>
	static void FullVersion()
	{
		GlobalSettings.ResetUserData();
		GlobalSettings.UnlockFullVersion();
	}
	static GameObject[] All(string name) { return Engine.Objects().Where(go => go.name == name).ToArray(); }
	static int ShownCount(string name) { return All(name).Count(go => go.transform.position.x > -1000); }
	static string[] Numbers(string name) { return All(name).Where(go => go.transform.position.x > -1000).Select(go => ((TextMesh)go.GetComponent(typeof(TextMesh))).text).ToArray(); }

	[Fact]
	public void FromAFreshStartTheMenusLeadToLevelOneAndALockedLevelStaysShut()
	{
		using (Play play = new Play())
		{
			play.host.Start();
			play.host.Run(new StringReader("wait 4\ntap 56 190   # location 1\nwait 2\ntap 180 235   # level 2, locked\nwait 2"));
			Assert.Equal(4, play.Scene);
			play.host.Run(new StringReader("tap 60 235   # level 1\nwait 2"));
			Assert.Equal(1, play.Scene);
			Assert.Equal(1, GlobalSettings.levelSelectCurrentLocationNumber);
			Assert.Equal(1, GlobalSettings.levelSelectCurrentLevelNumber);
			Assert.False(GlobalSettings.raceMode);
			string[] scenes = play.output.ToString().Split('\n').Where(l => l.StartsWith("scene ")).ToArray();
			Assert.Equal(new[] { "scene 0 start", "scene 3 menu_a", "scene 4 menu_b", "scene 1 ingame" }, scenes.Select(l => l.TrimEnd()));
		}
	}

	[Fact]
	public void RacesTurnTheirPagesWithTheFlagsAndLoadARaceThatALevelChoiceEnds()
	{
		using (Play play = new Play())
		{
			GlobalSettings.ResetUserData();
			GlobalSettings.raceFlags[1] = 1;
			GlobalSettings.raceFlags[16] = 3;
			GlobalSettings.SaveRaceFlags();
			OpenPanel(play, 5);
			Assert.Equal("RaceCamera", Camera.main.name);
			Assert.Equal(new[] { "1" }, Numbers("RaceNumber(Clone)"));
			Assert.Equal(new[] { 1, 0, 0 }, new[] { ShownCount("Flag1(Clone)"), ShownCount("Flag2(Clone)"), ShownCount("Flag3(Clone)") });
			play.host.Tap(436, 34);
			play.host.Wait(0.5f);
			Assert.Equal(2, GlobalSettings.currentRacePageNumber);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { ShownCount("Flag1(Clone)"), ShownCount("Flag2(Clone)"), ShownCount("Flag3(Clone)") });
			Assert.Empty(Numbers("RaceNumber(Clone)"));
			play.host.Tap(44, 34);
			play.host.Wait(0.5f);
			Assert.Equal(1, GlobalSettings.currentRacePageNumber);
			Assert.Equal(new[] { 1, 0, 0 }, new[] { ShownCount("Flag1(Clone)"), ShownCount("Flag2(Clone)"), ShownCount("Flag3(Clone)") });
			TapRace(play, 0);
			play.host.Wait(2);
			Assert.Equal(1, play.Scene);
			Assert.True(GlobalSettings.raceMode);
			Assert.Equal(1, GlobalSettings.levelSelectCurrentLevelNumber);
			GlobalSettings.SaveMenuCurrentPanel(1);
			play.Load(4);
			play.Frames(1);
			TapLite(play, 0);
			play.host.Wait(2);
			Assert.Equal(2, play.output.ToString().Split('\n').Count(l => l.StartsWith("scene 1 ")));
			Assert.False(GlobalSettings.raceMode);
		}
	}

	[Fact]
	public void BackLoadsTheMainMenu()
	{
		using (Play play = new Play())
		{
			OpenPanel(play, 1);
			play.host.Tap(34, 290);
			play.host.Wait(2);
			Assert.Equal(3, play.Scene);
		}
	}

	[Fact]
	public void BuyNowOpensTheStoreAndLogsTheEvent()
	{
		using (Play play = new Play())
		{
			OpenPanel(play, 1);
			play.host.Tap(150, 50);
			play.host.Wait(0.5f);
			Assert.Contains("flurry event BUY_PRO_PACK_BUTTON_PRESSED\nopen-url http://market.android.com/details?id=", play.output.ToString().Replace("\r", ""));
			Assert.Equal(4, play.Scene);
		}
	}

	[Fact]
	public void EarnedTokensAskedForEveryTenSecondsUnlockTheFullVersionOnce()
	{
		using (Play play = new Play())
		{
			OpenPanel(play, 1);
			Assert.Equal("0", Play.Text("StokensCount"));
			Assert.Equal("120", Play.Text("StokensRequired"));
			play.host.Tap(330, 50);
			play.host.Wait(12);
			Assert.True(GlobalSettings.liteMode);
			JavaSide.TapjoyConnect.SetBalance(120);
			play.host.Wait(7);
			Assert.True(GlobalSettings.liteMode);
			play.host.Wait(3);
			Assert.Equal(3, play.Scene);
			Assert.False(GlobalSettings.liteMode);
			OpenPanel(play, 1);
			Assert.True(Play.Shown("CongratulationsUnlocked"));
			Assert.Equal(15, All("LevelButton(Clone)").Length + All("LevelButtonLocked(Clone)").Length);
			OpenPanel(play, 1);
			Assert.False(Play.Shown("CongratulationsUnlocked"));
			string output = play.output.ToString().Replace("\r", "");
			Assert.Contains("tapjoy show-offers\nflurry event EARN_BUTTON_PRESSED\n", output);
			Assert.Contains("flurry event EARNED_TAPJOY_CREDITS\nflurry event UNLOCKED_FULL_VIA_TAPJOY\n", output);
			Assert.Single(output.Split('\n'), l => l == "tapjoy connect");
			Engine.Reset(Engine.dataPath);
			GlobalSettings.liteMode = true;
			GlobalSettings.LoadLevelSelectUserData();
			Assert.False(GlobalSettings.liteMode);
		}
	}

	[Fact]
	public void TheControlModeButtonSwitchesToManualAndTheChoiceIsSaved()
	{
		using (Play play = new Play())
		{
			play.Load(3);
			play.Frames(1);
			Assert.Equal("AUTO", Play.Text("ControlModeText"));
			play.host.Tap(240, 50);
			Assert.False(GlobalSettings.levelSelectAutoMode);
			Assert.Equal("MANUAL", Play.Text("ControlModeText"));
			Engine.Reset(Engine.dataPath);
			GlobalSettings.levelSelectAutoMode = true;
			play.Load(3);
			play.Frames(1);
			Assert.False(GlobalSettings.levelSelectAutoMode);
			Assert.Equal("MANUAL", Play.Text("ControlModeText"));
		}
	}

	[Fact]
	public void TheSkaterButtonLogsItsPressAndOnlyAfterThePurchaseSwitchesToTheSkateboardThatLevelOneRides()
	{
		using (Play play = new Play())
		{
			play.Load(3);
			play.Frames(1);
			Assert.Equal("BMX", Play.Text("SkaterText"));
			play.host.Tap(390, 50);
			Assert.Contains("flurry event CHANGE_SKATER_BUTTON_PRESSED\n", play.output.ToString().Replace("\r", ""));
			Assert.False(GlobalSettings.useSkater);
			Assert.Equal("BMX", Play.Text("SkaterText"));
			GlobalSettings.PurchaseSkater();
			play.host.Tap(390, 50);
			Assert.True(GlobalSettings.useSkater);
			Assert.Equal("SKATEBOARD", Play.Text("SkaterText"));
			Engine.Reset(Engine.dataPath);
			GlobalSettings.useSkater = false;
			OpenPanel(play, 1);
			Assert.True(GlobalSettings.useSkater);
			TapLite(play, 0);
			play.host.Wait(6);
			play.host.Tap(400, 100);
			Assert.Matches("^ \\+ (NOLLIE|OLLIE|KICKFLIP|POPSHUV|360 OLLIE|360 KICKFLIP|NOLLIEFLIP|NOLLIE POPSHUV|NOLLIE 360 OLLIE|NOLLIE 360 KICKFLIP)$", Play.Text("TricksText"));
		}
	}

	[Fact]
	public void GridsLockByTheSavedProgressAndHighlightTheNextLevel()
	{
		using (Play play = new Play())
		{
			// Lite: the 2 x 4 grid holds locations 1 and 2 whatever the panel.
			GlobalSettings.ResetUserData();
			GlobalSettings.SaveNumberOfLevelsUnlocked(1, 3);
			GlobalSettings.SaveNumberOfLevelsCompleted(1, 2);
			GlobalSettings.SaveNumberOfLevelsUnlocked(2, 1);
			OpenPanel(play, 3);
			Assert.Equal(new[] { "1", "2", "3", "5" }, Numbers("LevelNumber(Clone)"));
			Assert.Equal(4, All("LevelButtonLocked(Clone)").Length);
			Assert.Equal(new Vector3(60 - 0.4f, 75.4f, 0), Play.Find("LevelButtonHighlighted").position);
			TapLite(play, 5);
			play.host.Wait(1);
			Assert.Equal(4, play.Scene);
			TapLite(play, 4);
			play.host.Wait(2);
			Assert.Equal(1, play.Scene);
			Assert.Equal(2, GlobalSettings.levelSelectCurrentLocationNumber);
			Assert.Equal(1, GlobalSettings.levelSelectCurrentLevelNumber);
		}
		using (Play play = new Play())
		{
			// Full: the 3 x 5 grid of the chosen location.
			FullVersion();
			GlobalSettings.SaveNumberOfLevelsUnlocked(3, 4);
			GlobalSettings.SaveNumberOfLevelsCompleted(3, 3);
			OpenPanel(play, 3);
			Assert.Equal(new[] { "1", "2", "3", "4" }, Numbers("LevelNumber(Clone)"));
			Assert.Equal(11, All("LevelButtonLocked(Clone)").Length);
			Assert.Equal(new Vector3(90 - 0.4f, 60.4f, 0), Play.Find("LevelButtonHighlighted").position);
			Assert.False(Play.Shown("BuyNowButton") || Play.Shown("EarnButton"));
			TapFull(play, 4);
			play.host.Wait(1);
			Assert.Equal(4, play.Scene);
			TapFull(play, 3);
			play.host.Wait(2);
			Assert.Equal(1, play.Scene);
			Assert.Equal(3, GlobalSettings.levelSelectCurrentLocationNumber);
			Assert.Equal(4, GlobalSettings.levelSelectCurrentLevelNumber);
			Assert.False(GlobalSettings.raceMode);
		}
	}

	[Fact]
	public void RaceSlotThreeOnPageTwoIsRaceEighteen()
	{
		using (Play play = new Play())
		{
			FullVersion();
			GlobalSettings.SaveNumberOfRacesUnlocked(18);
			OpenPanel(play, 5);
			play.host.Tap(436, 34);
			play.host.Wait(0.5f);
			Assert.Equal(new[] { "16", "17", "18" }, Numbers("RaceNumber(Clone)"));
			TapRace(play, 3);
			play.host.Wait(1);
			Assert.Equal(4, play.Scene);
			TapRace(play, 2);
			play.host.Wait(2);
			Assert.Equal(1, play.Scene);
			Assert.True(GlobalSettings.raceMode);
			Assert.Equal(18, GlobalSettings.levelSelectCurrentLevelNumber);
		}
	}

	[Fact]
	public void PercentagesCountScoreLivesAndTokensOfTheLocationOrInLiteOfItsFirstLevel()
	{
		using (Play play = new Play())
		{
			GlobalSettings.ResetUserData();
			for (int level = 1; level <= 3; level++)
				GlobalSettings.AddLevelAchievement(1, level, 7);
			GlobalSettings.AddLevelAchievement(2, 1, GlobalSettings.ACHIEVE_TYPE_SCORE | GlobalSettings.ACHIEVE_TYPE_LIVES);
			GlobalSettings.AddLevelAchievement(2, 2, GlobalSettings.ACHIEVE_TYPE_TOKENS);
			GlobalSettings.SaveAchievements();
			play.Load(3);
			play.Frames(1);
			Assert.Equal(new[] { "100%", "66%", "0%", "0%" }, Enumerable.Range(1, 4).Select(i => Play.Text("Location" + i + "Percent")));
			GlobalSettings.UnlockFullVersion();
			play.Load(3);
			play.Frames(1);
			Assert.Equal(new[] { "20%", "6%", "0%", "0%" }, Enumerable.Range(1, 4).Select(i => Play.Text("Location" + i + "Percent")));
		}
	}

	[Fact]
	public void AFreshInstallStoresTheDefaultsOnceAndTheMusicPlaysOn()
	{
		using (Play play = new Play())
		{
			play.Load(3);
			play.Frames(1);
			Assert.True(GlobalSettings.liteMode && GlobalSettings.levelSelectAutoMode && GlobalSettings.soundEnabled && GlobalSettings.showControls);
			Assert.Equal(GlobalSettings.initNumberOfLives, GlobalSettings.levelSelectNumberOfLives);
			Assert.Equal(new[] { 1, 0, 0, 0 }, GlobalSettings.numberOfLevelsUnlocked);
			GameObject music = GlobalSettings.soundMenuMusic;
			Assert.True(music.audio.isPlaying);
			GlobalSettings.SaveNumberOfLevelsUnlocked(1, 3);
			OpenPanel(play, 1);
			Assert.Equal(3, GlobalSettings.numberOfLevelsUnlocked[0]);
			Assert.True(music == GlobalSettings.soundMenuMusic && music.audio.isPlaying);
		}
	}
}
