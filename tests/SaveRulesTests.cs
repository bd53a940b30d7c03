// The save rules in GlobalSettings that every job rests on.
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Each test works inside a fresh Play, writes through GlobalSettings, drops the in-memory state
/// with Restart, then loads back or reads the stored keys directly.
/// </summary>
public class SaveRulesTests
{
	/// <summary>Drops the in-memory copy, as a new start of the game does.</summary>
	static void Restart()
	{
		UnityEngine.Engine.Reset(UnityEngine.Engine.dataPath);
	}

	[Fact]
	public void TamperedBlocksReadAsReset()
	{
		using (new Play())
		{
			// The two scores go to different blocks: only the SCORES_1 text is edited below, so
			// [0,0] reads as 0 while [1,2] keeps 700.
			GlobalSettings.levelScores[0, 0] = 500;
			GlobalSettings.levelScores[1, 2] = 700;
			GlobalSettings.SaveLevelScores();
			GlobalSettings.raceTimes[0] = 31.5f;
			GlobalSettings.SaveRaceTimes();
			GlobalSettings.AddLevelAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_TOKENS);
			GlobalSettings.SaveAchievements();
			Restart();
			// The stored text no longer matches what was saved with it, so LoadLevelScores takes
			// the whole block as reset.
			PlayerPrefs.SetString("SCORES_1", PlayerPrefs.GetString("SCORES_1").Replace("500", "900"));
			// A wrong race hash resets every race time to 99999, the same value an unset race
			// holds.
			PlayerPrefs.SetString("RACES_HASH", "0");
			// AddLevelAchievement(1, 1, …) lands in achievementValues[0,0], which reads as 0 once
			// its stored text is altered.
			PlayerPrefs.SetString("ACHIEVEMENTS_1", PlayerPrefs.GetString("ACHIEVEMENTS_1").Replace("1_", "7_"));
			// Flush writes the edits out so they survive the Restart that follows.
			PlayerPrefs.Flush();
			Restart();
			GlobalSettings.LoadLevelScores();
			GlobalSettings.LoadRaceTimes();
			GlobalSettings.LoadAchievements();
			Assert.Equal(0, GlobalSettings.levelScores[0, 0]);
			Assert.Equal(700, GlobalSettings.levelScores[1, 2]);
			Assert.Equal(99999f, GlobalSettings.raceTimes[0]);
			Assert.Equal(0, GlobalSettings.achievementValues[0, 0]);
		}
	}

	[Fact]
	public void LevelScoreKeepsTheBest()
	{
		using (new Play())
		{
			// AddLevelScore(2, 3, …) fills levelScores[1, 2], and the lower 300 after 400 leaves
			// 400 in place.
			GlobalSettings.AddLevelScore(2, 3, 400);
			GlobalSettings.AddLevelScore(2, 3, 300);
			GlobalSettings.SaveLevelScores();
			Restart();
			// Clearing the in-memory value means only the load can bring 400 back, so the
			// assertion proves it was saved.
			GlobalSettings.levelScores[1, 2] = 0;
			GlobalSettings.LoadLevelScores();
			Assert.Equal(400, GlobalSettings.levelScores[1, 2]);
		}
	}

	[Fact]
	public void TheCurrentScoreLoadsBackAsTheWholePointsSaved()
	{
		using (new Play())
		{
			// 250.5 is saved as whole points and loads as 250.
			GlobalSettings.levelSelectCurrentScore = 250.5f;
			GlobalSettings.SaveLevelSelectScore();
			Restart();
			GlobalSettings.LoadLevelSelectUserData();
			Assert.Equal(250, GlobalSettings.levelSelectCurrentScore);
		}
	}

	[Fact]
	public void UnlockAndCompletionCountsOnlyGrow()
	{
		using (new Play())
		{
			// Each counter keeps its highest value: 3 after 5 is refused, and so is 16, leaving 5.
			GlobalSettings.SaveNumberOfLevelsUnlocked(1, 5);
			GlobalSettings.SaveNumberOfLevelsUnlocked(1, 3);
			GlobalSettings.SaveNumberOfLevelsUnlocked(1, 16);
			GlobalSettings.SaveNumberOfLevelsCompleted(2, 4);
			GlobalSettings.SaveNumberOfLevelsCompleted(2, 2);
			GlobalSettings.SaveNumberOfRacesUnlocked(6);
			GlobalSettings.SaveNumberOfRacesUnlocked(2);
			GlobalSettings.SaveNumberOfRacesCompleted(5);
			GlobalSettings.SaveNumberOfRacesCompleted(1);
			Restart();
			Assert.Equal(5, PlayerPrefs.GetInt("LEVELS_UNLOCKED_1"));
			Assert.Equal(4, PlayerPrefs.GetInt("LEVELS_COMPLETED_2"));
			Assert.Equal(6, PlayerPrefs.GetInt("NUMBER_OF_RACES_UNLOCKED"));
			Assert.Equal(5, PlayerPrefs.GetInt("NUMBER_OF_RACES_COMPLETED"));
		}
	}

	[Fact]
	public void ResetUserDataStoresTheDefaults()
	{
		using (new Play())
		{
			// Every value set here differs from the default that ResetUserData stores and the load
			// brings back.
			GlobalSettings.liteMode = false;
			GlobalSettings.levelSelectAutoMode = false;
			GlobalSettings.soundEnabled = false;
			GlobalSettings.numberOfLevelsUnlocked[2] = 9;
			GlobalSettings.levelSelectNumberOfLives = 1;
			GlobalSettings.ResetUserData();
			Restart();
			GlobalSettings.LoadLevelSelectUserData();
			Assert.True(GlobalSettings.liteMode);
			Assert.True(GlobalSettings.levelSelectAutoMode);
			Assert.True(GlobalSettings.soundEnabled);
			Assert.Equal(new[] { 1, 0, 0, 0 }, GlobalSettings.numberOfLevelsUnlocked);
			Assert.Equal(GlobalSettings.initNumberOfLives, GlobalSettings.levelSelectNumberOfLives);
			Assert.Equal(1, GlobalSettings.levelSelectCurrentLevelNumber);
		}
	}
}
