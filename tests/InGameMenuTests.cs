// The in-game menus and modes of scene 1 through the host, in the lite mode of a fresh install
// unless a test unlocks the full version. Screen points: pause (48, 282); in the popup Main menu
// (96, 64), Sound (240, 64), Next or Replay (384, 64), and Resume or Continue (240, 141).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameMenuTests
{
	/// <summary>Frames until the named part shows, a minute at most.</summary>
	static void Until(Play play, string name)
	{
		for (int i = 0; i < 1800 && !Play.Shown(name); i++) play.Frames(1);
	}
	/// <summary>
	/// The world x of the object named Skater; the tests compare it before and after a wait to tell
	/// whether the ride is moving or frozen.
	/// </summary>
	static float RiderX() { return Play.Find("Skater").position.x; }
	/// <summary>
	/// Counts output lines that begin "scene N ", one per load of that scene, so a replay of scene
	/// 1 makes the count 2; the trailing space keeps scene 1 from matching scene 10 and up.
	/// </summary>
	static int Loads(Play play, int scene) { return play.output.ToString().Split('\n').Count(l => l.StartsWith("scene " + scene + " ")); }

	[Fact]
	public void PauseStopsTheRideResumeGoesOnAndReplayLoadsTheLevelAgain()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, null);
			play.host.Wait(4);
			play.host.Tap(48, 282);
			Assert.True(Play.Shown("ResumeButton"));
			float x = RiderX();
			play.host.Wait(1);
			// An unchanged x after a second of game time shows the pause froze the rider.
			Assert.Equal(x, RiderX());
			play.host.Tap(240, 141);
			play.host.Wait(1);
			Assert.False(Play.Shown("PopupTitle"));
			// After Resume the rider moves on, covering between 10 and 20 units in one second.
			Assert.InRange(RiderX() - x, 10, 20);
			play.host.Tap(48, 282);
			play.host.Tap(384, 64);
			play.host.Wait(0.5f);
			// Replay loads scene 1 a second time, and the rider starts again near x 0 with no
			// popup.
			Assert.Equal(2, Loads(play, 1));
			Assert.True(RiderX() < 2 && !Play.Shown("PopupTitle"));
		}
	}

	[Fact]
	public void SoundOffIsSavedAndMainMenuSavesThePanelAndLoadsTheLevelSelect()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, null);
			play.host.Wait(4);
			play.host.Tap(48, 282);
			play.host.Tap(240, 64);
			play.host.Wait(0.5f);
			// The Sound button turns the setting off at once and swaps the shown button.
			Assert.False(GlobalSettings.soundEnabled);
			Assert.True(Play.Shown("SoundOffButton") && !Play.Shown("SoundOnButton"));
			play.host.Tap(96, 64);
			play.host.Wait(0.5f);
			Assert.Equal(4, play.Scene);
			// Resetting the engine with the same data path and reloading the user data checks what
			// was saved to disk, not the values still held in memory.
			Engine.Reset(Engine.dataPath);
			GlobalSettings.LoadLevelSelectUserData();
			Assert.False(GlobalSettings.soundEnabled);
			Assert.Equal(1, GlobalSettings.menuCurrentPanelNumber);
		}
	}

	[Fact]
	public void GameOverThenContinueResetsLivesScoreAndTokensAndRidesOnFromTheCheckpoint()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 1, Play.SlamMap("Levels/Location1/Level1.txt"));
			Until(play, "ContinueButton");
			Assert.Equal("GAME OVER", Play.Text("PopupTitle"));
			Assert.Equal(0, GlobalSettings.levelSelectNumberOfLives);
			play.host.Tap(240, 141);
			play.host.Wait(0.5f);
			Assert.False(Play.Shown("PopupTitle"));
			// Continue after a game over restores 5 lives and zeroes score and tokens, and the HUD
			// texts follow.
			Assert.Equal(new[] { 5, 0, 0 }, new[] { GlobalSettings.levelSelectNumberOfLives, (int)GlobalSettings.levelSelectCurrentScore, GlobalSettings.levelSelectTokensCollectedLevel });
			Assert.Equal(new[] { "5", "0/5" }, new[] { Play.Text("LivesText"), Play.Text("TokensText") });
			Assert.Equal(240, RiderX());
			play.host.Wait(3);
			Assert.True(RiderX() > 240);
			// The rider rides on from the checkpoint at x 240 without a scene reload, so scene 1
			// still counts one load.
			Assert.Equal(1, Loads(play, 1));
		}
	}

	[Fact]
	public void GameOverThenContinueInARaceRestartsTheRace()
	{
		using (Play play = new Play())
		{
			GlobalSettings.raceMode = true;
			play.StartLevel(1, 1, 1, Play.SlamMap("RaceLevels/Level1.txt"));
			Until(play, "ContinueButton");
			play.host.Tap(240, 141);
			play.host.Wait(0.5f);
			// In race mode Continue reloads the scene instead, which makes the load count 2.
			Assert.Equal(2, Loads(play, 1));
			Assert.Equal(GlobalSettings.initNumberOfLives, GlobalSettings.levelSelectNumberOfLives);
			Assert.False(Play.Shown("PopupTitle"));
		}
	}

	/// <summary>The trial's level 4 of location 1 goes on to location 2.</summary>
	[Fact]
	public void LevelCompleteRevealsTheAchievementsAndNextFollowsTheLiteRoute()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 4, 5, null);
			Until(play, "NextButton");
			Assert.Equal("LEVEL 4 COMPLETE!", Play.Text("PopupTitle"));
			Assert.False(Play.Shown("NoSlamsAchievement") || Play.Shown("AllTokensAchievement"));
			// The achievements appear one at a time, about 0.6 seconds apart; the high-score one
			// is still hidden after the second step.
			play.host.Wait(0.6f);
			Assert.True(Play.Shown("NoSlamsAchievement") && !Play.Shown("AllTokensAchievement"));
			play.host.Wait(0.6f);
			Assert.True(Play.Shown("AllTokensAchievement") && !Play.Shown("HighScoreAchievement"));
			play.host.Tap(384, 64);
			play.host.Wait(0.5f);
			Assert.Equal(1, play.Scene);
			Assert.Equal(new[] { 2, 1 }, new[] { GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber });
			// Next from 1-4 opens location 2 level 1, which the info text numbers across locations
			// as level 5; 2-4 likewise shows as level 8.
			Assert.Equal("LEVEL 5", Play.Text("LevelInfoText"));
		}
	}

	/// <summary>The trial's last level, 2-4: Next loads the main menu, which shows the buy-now panel once. Its
	/// button is at (240, 80).</summary>
	[Fact]
	public void TheTrialsLastLevelThenNextShowsTheBuyNowPanelOnceWhereBuyOpensTheStoreAndATapElsewhereClosesIt()
	{
		using (Play play = new Play())
		{
			play.StartLevel(2, 4, 5, null);
			Until(play, "NextButton");
			Assert.Equal("LEVEL 8 COMPLETE!", Play.Text("PopupTitle"));
			play.host.Tap(384, 64);
			play.host.Wait(0.5f);
			Assert.Equal(3, play.Scene);
			Assert.Equal(new[] { 2, 1 }, new[] { GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber });
			Assert.True(Play.Shown("BuyNowPanel"));
			play.host.Tap(240, 80);
			// Contains needs these three output lines in this order; carriage returns are dropped
			// so the newlines match on any platform.
			Assert.Contains("flurry event FINISHED_LITE_LEVELS\nflurry event BUY_PRO_PACK_BUTTON_PRESSED\nopen-url http://market.android.com/details?id=",
				play.output.ToString().Replace("\r", ""));
			Assert.True(Play.Shown("BuyNowPanel"));
			// A tap on location 1 under the panel closes it and opens nothing.
			play.host.Tap(56, 190);
			play.host.Wait(2);
			Assert.Equal(3, play.Scene);
			Assert.False(Play.Shown("BuyNowPanel"));
			// Loading the main menu again shows the panel no more, since it appears once.
			play.Load(3);
			play.Frames(1);
			Assert.False(Play.Shown("BuyNowPanel"));
		}
	}

	[Fact]
	public void InManualModeThePushButtonSpeedsUpAndADragChoosesTheTrickByItsDirection()
	{
		using (Play play = new Play())
		{
			// Manual mode is saved before the load so the scene starts with the push button and
			// joystick.
			GlobalSettings.ResetUserData();
			GlobalSettings.levelSelectAutoMode = false;
			GlobalSettings.SaveLevelSelectUserData();
			play.Load(1);
			play.host.Wait(4);
			// The push button is at the bottom left, the joystick at the bottom right.
			play.host.Tap(77, 48);
			float x = RiderX();
			play.host.Wait(1);
			// A push lifts the ride to 18 to 25 units in a second.
			Assert.InRange(RiderX() - x, 18, 25);
			// A 60-pixel drag to the right starts a 360 jump; the later upward drag of the same
			// length gives a barspin.
			play.host.Drag(403, 67, 463, 67, 0.2f);
			Assert.Equal(" + 360 JUMP", Play.Text("TricksText").Split('\n')[0]);
			play.host.Wait(2);
			play.host.Drag(403, 67, 403, 127, 0.2f);
			Assert.Equal(" + BARSPIN", Play.Text("TricksText").Split('\n')[0]);
		}
	}

	[Fact]
	public void TheCreditsShowTheFirstTimeTheLastLevelIsFinishedAndThenTheMenus()
	{
		using (Play play = new Play())
		{
			GlobalSettings.ResetUserData();
			GlobalSettings.UnlockFullVersion();
			for (int run = 0; run < 2; run++)
			{
				// Location and level are set again before each load, so both runs finish 4-15.
				GlobalSettings.levelSelectCurrentLocationNumber = 4;
				GlobalSettings.levelSelectCurrentLevelNumber = 15;
				play.Load(1);
				Until(play, "NextButton");
				Assert.Equal("LEVEL 4-15 COMPLETE!", Play.Text("PopupTitle"));
				play.host.Tap(run == 0 ? 384 : 96, 64);
				play.host.Wait(0.5f);
				// The first finish shows the credits, scene 2, after Next; the second run takes
				// Main menu to scene 4, with panel 4 then current.
				Assert.Equal(run == 0 ? 2 : 4, play.Scene);
			}
			Assert.Equal(4, GlobalSettings.menuCurrentPanelNumber);
		}
	}

	[Fact]
	public void TheFirstGrindShowsTheTrickTipAndATapOnItResumesPlay()
	{
		using (Play play = new Play())
		{
			// The trial's first level of location 2 has a rail.
			play.StartLevel(2, 1, 5, null);
			Until(play, "TrickTipPanel");
			// Reaching the first rail sets customGrind, and play stays frozen while the tip panel
			// shows.
			Assert.True(GlobalSettings.customGrind);
			float x = RiderX();
			play.host.Wait(1);
			Assert.Equal(x, RiderX());
			// A tap in the middle of the screen closes the tip and the rider moves on.
			play.host.Tap(240, 160);
			play.host.Wait(1);
			Assert.False(Play.Shown("TrickTipPanel"));
			Assert.True(RiderX() > x);
		}
	}
}
