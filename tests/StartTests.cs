// Start-up, credits and the start and loading scripts that no scene of this build names.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartUpShowsTheLoadingPanelThenLoadsTheMainMenuOnce()
	{
		using (Play play = new Play())
		{
			// The splash logo is still up at frame 65, and by frame 67 the second logo and the
			// loading panel have replaced it.
			play.host.Start();
			play.Frames(65);
			Assert.True(Play.Shown("SplashLogo"));
			Assert.False(Play.Shown("SecondLogo"));
			play.Frames(2);
			Assert.False(Play.Shown("SplashLogo"));
			Assert.True(Play.Shown("SecondLogo") && Play.Shown("LoadingPanel"));
			List<string> labels = new List<string>();
			// Each label is recorded only when it changes, so the list shows one dot added per
			// step up to four, then a plain "Loading" as scene 0 is left.
			while (play.Scene == 0)
			{
				string label = Play.Text("LoadingText");
				if (labels.Count == 0 || labels[labels.Count - 1] != label) labels.Add(label);
				play.Frames(1);
			}
			Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading....", "Loading" }, labels);
			play.Frames(120);
			Assert.Equal(3, play.Scene);
			// The output log proves the start, the Flurry session and the main menu load each
			// happen once.
			Assert.Equal("scene 0 start\nflurry start-session YOUR_FLURRY_LITE_API_KEY\nscene 3 menu_a\n", play.output.ToString().Replace("\r", ""));
			Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("STARTEDFLURRYCOUNT"));
		}
	}

	[Fact]
	public void CreditsLeaveOnATapAFrameLaterOrAfterTheScroll()
	{
		using (Play play = new Play())
		{
			play.Load(2);
			play.Frames(10);
			Assert.Contains("Keep Riding...", Play.Text("BodyText"));
			play.host.Tap(240, 160);
			Assert.Equal(3, play.Scene);
		}
		using (Play play = new Play())
		{
			play.Load(2);
			// The credits wait 2.8 s before scrolling, so after 44.5 s of scroll the text sits
			// near 0.7 × 44.5 while the scene is still 2.
			play.host.Wait(2.8f + 44.5f);
			Assert.Equal(2, play.Scene);
			float y = Play.Find("ScrollingText").position.y;
			Assert.InRange(y, 0.7f * 44.4f, 0.7f * 44.6f);
			play.host.Wait(0.6f);
			Assert.Equal(3, play.Scene);
		}
	}

	/// <summary>A scene of the test's own holding one script and the transforms it reads.</summary>
	static T Host<T>(Action<T> setUp) where T : MonoBehaviour
	{
		// setUp runs while scene 9 is built, so the fields it fills are in place when the script
		// starts.
		Engine.scenes[9] = () =>
		{
			Scenes.MainCamera("Main Camera", 0, 0);
			setUp((T)Scenes.Make("Script", null, 0, 0, 0, typeof(T)).GetComponent(typeof(T)));
		};
		Engine.sceneNames[9] = "test";
		Engine.LoadScene(9);
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	[Fact]
	public void LiteStartSetsLiteModeAndTheReviewLinkThenLoadsTheMainMenu()
	{
		using (Play play = new Play())
		{
			// Clearing liteMode first makes the next assertion prove that the LITE start script
			// sets it.
			GlobalSettings.liteMode = false;
			Host<StartSceneScript_LITE>(s => s.loadingPanel3DText = Scenes.Text("LoadingText", null, 0, 0, ""));
			play.Frames(1);
			Assert.True(GlobalSettings.liteMode);
			Assert.Equal(GlobalSettings.reviewLinkLITE, GlobalSettings.reviewLink);
			play.Frames(19);
			Assert.Equal("Loading.", Play.Text("LoadingText"));
			play.host.Wait(2);
			Assert.Equal(3, play.Scene);
		}
	}

	[Fact]
	public void LoadingScriptsLoadTheRide()
	{
		using (Play play = new Play())
		{
			Host<LoadingSceneScript>(s => s.loading3DText = Scenes.Text("LoadingText", null, 0, 0, ""));
			play.host.Wait(2);
			Assert.Equal(1, play.Scene);
		}
		using (Play play = new Play())
		{
			// CutsceneLoader needs no fields and loads the ride after a single frame.
			Host<CutsceneLoader>(s => { });
			play.Frames(1);
			Assert.Equal(1, play.Scene);
		}
	}

	[Fact]
	public void SecondStartSceneShowsItsLoadingPanelAfterTwoSeconds()
	{
		using (Play play = new Play())
		{
			Host<StartSceneSecondScript>(s =>
			{
				// The panel is parked off screen at (-500, -500, 5); after two seconds it moves to
				// (0, 0, 5), keeping its z, and the logo goes to x = -9999.
				s.loadingPanelParent = Scenes.Make("LoadingPanel", null, -500, -500, 5);
				s.loadingPanel3DText = Scenes.Text("LoadingText", s.loadingPanelParent, 0, 0, "");
				s.tgLogo = Scenes.Make("Logo", null, 0, 0, 0);
			});
			play.host.Wait(1.9f);
			Assert.Equal(new Vector3(-500, -500, 5), Play.Find("LoadingPanel").position);
			play.host.Wait(0.2f);
			Assert.Equal(new Vector3(0, 0, 5), Play.Find("LoadingPanel").position);
			Assert.Equal(-9999, Play.Find("Logo").position.x);
		}
	}
}
