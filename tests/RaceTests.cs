// Race 1 (scene 1 in race mode) through the host, against its shipped ghost: a ride that pedalled
// once, 4 s in, and finished in about 28.5 s. A ride with no input takes about 30 s. SaveGhost writes
// recordfile.bytes into the working directory, so each race runs in the test's own folder.
using System.IO;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>Race 1 from the main menu's race panel, then the ride, all in the test's folder.</summary>
	static void Race(Play play, System.Action ride)
	{
		string cwd = Directory.GetCurrentDirectory();
		Directory.CreateDirectory(play.data);
		Directory.SetCurrentDirectory(play.data);
		try
		{
			play.Load(3);
			play.Frames(1);
			play.host.Run(new StringReader("tap 424 190  # races\nwait 2\ntap 60 245  # race 1\nwait 2"));
			ride();
		}
		finally
		{
			Directory.SetCurrentDirectory(cwd);
		}
	}
	/// <summary>The saved race results, read back as the main menu reads them.</summary>
	static void Reload()
	{
		Engine.Reset(Engine.dataPath);
		GlobalSettings.LoadLevelSelectUserData();
		GlobalSettings.LoadRaceFlags();
		GlobalSettings.LoadRaceTimes();
	}
	static float X(string name) { return Play.Find(name).position.x; }

	[Fact]
	public void ARacePedalledPastTheGhostIsWonAndSavesItsFlagsTimeGhostAndTheNextRace()
	{
		using (Play play = new Play())
		{
			GlobalSettings.ResetUserData();
			GlobalSettings.UnlockFullVersion();
			Race(play, () =>
			{
				play.host.Run(new StringReader("wait 2\ntap 100 100\nwait 2\ntap 100 100\nwait 2\ntap 100 100\nwait 2\ntap 100 100\nwait 4"));
				Assert.InRange(X("Skater") - X("GhostSkater"), 20, 200);
				play.host.Wait(14);
			});
			Assert.Equal("RACE 1 WON!", Play.Text("PopupTitle"));
			Assert.True(Play.Shown("RaceFlag1") && Play.Shown("RaceFlag2") && Play.Shown("RaceFlag3"));
			Assert.Equal("N/A", Play.Text("PopupHighScore"));
			float time = float.Parse(Play.Text("PopupScore"));
			Assert.InRange(time, 10, 27.5f);
			byte[] ghost = File.ReadAllBytes(Path.Combine(play.data, "recordfile.bytes"));
			Assert.Equal((ghost.Length - 4) / 20, System.BitConverter.ToSingle(ghost, 0));
			Assert.InRange(ghost.Length / 20 / 30f, time - 0.5f, time + 0.5f);
			Reload();
			Assert.Equal(new[] { 3, 0 }, new[] { GlobalSettings.raceFlags[0], GlobalSettings.raceFlags[1] });
			Assert.Equal(3, GlobalSettings.totalFlags);
			Assert.Equal(time, GlobalSettings.raceTimes[0]);
			Assert.Equal(new[] { 2, 1 }, new[] { GlobalSettings.numberOfRacesUnlocked, GlobalSettings.numberOfRacesCompleted });
		}
	}

	[Fact]
	public void ARaceRiddenWithoutInputInTheTrialIsLostToTheGhostAndSavesItsTimeAndNoFlags()
	{
		using (Play play = new Play())
		{
			Race(play, () =>
			{
				play.host.Wait(20);
				Assert.True(GlobalSettings.liteMode && GlobalSettings.raceMode);
				Assert.InRange(X("GhostSkater") - X("Skater"), 5, 50);
				play.host.Wait(16);
			});
			Assert.Equal("RACE 1 LOST", Play.Text("PopupTitle"));
			Assert.False(Play.Shown("RaceFlag1"));
			float time = float.Parse(Play.Text("PopupScore"));
			Assert.InRange(time, 28.6f, 32);
			Reload();
			Assert.Equal(0, GlobalSettings.totalFlags);
			Assert.Equal(time, GlobalSettings.raceTimes[0]);
			Assert.Equal(99999f, GlobalSettings.raceTimes[1]);
			Assert.Equal(new[] { 1, 0 }, new[] { GlobalSettings.numberOfRacesUnlocked, GlobalSettings.numberOfRacesCompleted });
			Assert.True(GlobalSettings.liteMode);
		}
	}
}
