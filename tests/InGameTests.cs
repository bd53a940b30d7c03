// The ride (scene 1) through the host: level 1 of location 1 in auto mode, in the lite mode of a
// fresh install. The map: upper ground on row 1, the checkpoint at column 24 over a step down to
// row 2, five tokens and the finish at column 44.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests
{
	static Vector3 Rider() { return Play.Find("Skater").position; }
	/// <summary>Ground on row 1 with a run of seven kicker tiles (2) from column 15, and the finish at column 50.</summary>
	static string KickerRun()
	{
		string ground = string.Join(",", Enumerable.Range(0, 60).Select(c => c >= 15 && c < 22 ? 2 : 1));
		string empty = string.Join(",", new int[60]);
		return string.Join("\n", empty.Substring(0, 100) + "96" + empty.Substring(101), ground, empty, empty);
	}

	[Fact]
	public void WithNoInputTheRiderRidesLevelOneToTheFinishAndTheProgressIsSaved()
	{
		using (Play play = new Play())
		{
			play.host.Start();
			play.host.Run(new StringReader("wait 4\ntap 56 190\nwait 2\ntap 60 235\nwait 2"));
			Assert.Equal(1, play.Scene);
			Assert.True(Play.Shown("LevelInfoText"));
			Assert.Equal(new[] { "LEVEL 1", "FOREST HUMP" }, new[] { Play.Text("LevelInfoText"), Play.Text("LevelInfoSmallerText") });
			Assert.Equal(1, Rider().x);
			play.host.Wait(20);
			Assert.False(Play.Shown("LevelInfoText"));
			Assert.InRange(Rider().x, 250, 440);
			Assert.Equal(new[] { 240f, -10 + 5 - Tile.collisionBuffer }, new[] { GlobalSettings.levelSelectCurrentCheckpointXPos, GlobalSettings.levelSelectCurrentCheckpointYPos });
			play.host.Wait(15);
			Assert.True(Play.Shown("PopupTitle") && Play.Shown("NextButton"));
			Assert.Equal("LEVEL 1 COMPLETE!", Play.Text("PopupTitle"));
			Assert.Equal("5/5", Play.Text("TokensText"));
			string score = Play.Text("PopupScore");
			Engine.Reset(Engine.dataPath);
			GlobalSettings.LoadLevelSelectUserData();
			GlobalSettings.LoadAchievements();
			GlobalSettings.LoadLevelScores();
			Assert.Equal(new[] { 2, 1 }, new[] { GlobalSettings.numberOfLevelsUnlocked[0], GlobalSettings.numberOfLevelsCompleted[0] });
			Assert.Equal(2, GlobalSettings.levelSelectCurrentLevelNumber);
			Assert.True(GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_LIVES | GlobalSettings.ACHIEVE_TYPE_TOKENS));
			Assert.False(GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_SCORE));
			Assert.Equal(score, "" + GlobalSettings.GetHighScoreForLocationAndLevel(1, 1));
			Assert.True(GlobalSettings.liteMode);
		}
	}

	[Fact]
	public void TheFirstTokenInThePathIsCollected()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, null);
			play.host.Wait(5);
			Assert.Equal("0/5", Play.Text("TokensText"));
			play.host.Wait(1.5f);
			Assert.Equal("1/5", Play.Text("TokensText"));
			Assert.Equal(1, GlobalSettings.levelSelectTokensCollectedLevel);
			Assert.Equal(1, Engine.Objects().Count(go => go.name == "Token(Clone)" && go.transform.position.x < -50000));
			Assert.Equal(1, ((ParticleEmitter)Play.Find("TokenEmitter").GetComponent(typeof(ParticleEmitter))).emitted);
		}
	}

	[Fact]
	public void TapsOnTheRightDoATrickThatScoresOnTheLeftPedalAndOnPauseOpenTheMenu()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, null);
			play.host.Wait(4);
			play.host.Tap(400, 100);
			Assert.StartsWith(" + ", Play.Text("TricksText"));
			play.host.Wait(2);
			Assert.Equal(100, GlobalSettings.levelSelectCurrentScore);
			Assert.Equal("100", Play.Text("ScoreText"));
			Assert.EndsWith("100 pts", Play.Text("TricksText"));
			float x = Rider().x;
			play.host.Wait(1);
			Assert.Equal(15, Rider().x - x, 1);
			play.host.Tap(100, 100);
			x = Rider().x;
			play.host.Wait(1);
			Assert.InRange(Rider().x - x, 18, 25);
			play.host.Tap(48, 282);
			Assert.Equal("GAME PAUSED", Play.Text("PopupTitle"));
			x = Rider().x;
			play.host.Wait(1);
			Assert.Equal(x, Rider().x);
		}
	}

	[Fact]
	public void ATrickLandedOnARailScoresTogetherWithTheGrind()
	{
		using (Play play = new Play())
		{
			// The grind tip was seen before; the trial's level 5 has a rail at columns 8 to 11.
			GlobalSettings.customGrind = true;
			play.StartLevel(2, 1, 5, null);
			play.Frames(188);
			play.host.Tap(400, 100);
			play.host.Wait(10);
			// A trick (100 in auto mode), then the grind (25) in the same combo.
			Assert.Equal(125, GlobalSettings.levelSelectCurrentScore);
		}
	}

	[Fact]
	public void WithNoInputARunOfKickersIsRiddenToTheFinish()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, KickerRun());
			play.host.Wait(20);
			// Past the kickers, back on the ground.
			Assert.Equal(-10 + 5 - Tile.collisionBuffer, Rider().y, 3);
			play.host.Wait(20);
			Assert.Equal("LEVEL 1 COMPLETE!", Play.Text("PopupTitle"));
		}
	}

	[Fact]
	public void ATrickOffAShallowKickerLiftsLittle()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 5, KickerRun());
			play.Frames(370);
			// The trick pops the rider from just above the kickers (y 0), where the slope is shallow.
			play.host.Tap(400, 100);
			float top = float.MinValue;
			for (int i = 0; i < 30; i++)
			{
				play.Frames(1);
				top = Mathf.Max(top, Rider().y);
			}
			Assert.InRange(top, 4.5f, 6);
		}
	}

	[Fact]
	public void ASlamCostsALifeAndRestartsAtTheCheckpointUntilTheLivesAreGone()
	{
		using (Play play = new Play())
		{
			play.StartLevel(1, 1, 2, Play.SlamMap("Levels/Location1/Level1.txt"));
			play.host.Wait(21.5f);
			Assert.Equal(1, GlobalSettings.levelSelectNumberOfLives);
			Assert.Equal("1", Play.Text("LivesText"));
			play.host.Wait(2);
			Assert.Equal(new Vector3(240, -10 + 5 - Tile.collisionBuffer, -0.5f), Rider());
			Assert.True(Play.Shown("LevelInfoText"));
			play.host.Wait(5);
			Assert.Equal(0, GlobalSettings.levelSelectNumberOfLives);
			Assert.False(Play.Shown("PopupTitle"));
			play.host.Wait(2);
			Assert.Equal("GAME OVER", Play.Text("PopupTitle"));
			Assert.True(Play.Shown("ContinueButton"));
		}
	}
}
