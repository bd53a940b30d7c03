// The rules that races rest on: the ghost's save and load round trip, and the race location mapping.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceRulesTests
{
	[Fact]
	public void ASavedGhostLoadsBackFrameForFrame()
	{
		using (Play play = new Play())
		{
			string cwd = Directory.GetCurrentDirectory();
			Directory.CreateDirectory(play.data);
			Directory.SetCurrentDirectory(play.data);
			try
			{
				for (int i = 0; i < 3; i++)
				{
					GlobalSettings.recordGhostPositions[i] = new Vector3(10 + i, -40 - i, 0);
					GlobalSettings.recordGhostRotations[i] = Quaternion.Euler(0, 0, 30 * i);
					GlobalSettings.recordGhostTimeSlices[i] = 0.5f * i;
					GlobalSettings.recordGhostFrameIndex[i] = 7 + i;
				}
				GlobalSettings.SaveGhost(5);
				Assert.Equal(0, GlobalSettings.recordGhostPositions[0].x);
				Directory.CreateDirectory("Resources/RecordingsBIN");
				File.Move("recordfile.bytes", "Resources/RecordingsBIN/Record5.bytes");
				Engine.resourcesPath = Path.Combine(play.data, "Resources");
				Assert.True(GlobalSettings.LoadGhost(2, 5));
				Assert.False(GlobalSettings.LoadGhost(2, 6));
				Assert.True(GlobalSettings.LoadGhost(2, 5));
			}
			finally
			{
				Directory.SetCurrentDirectory(cwd);
				Engine.resourcesPath = Path.Combine(System.AppContext.BaseDirectory, "Resources");
			}
			Assert.Equal(3f, GlobalSettings.ghostNumberOfFrames);
			Assert.Equal(new Vector3(12, -42, -1.01f), GlobalSettings.ghostPositions[2]);
			Assert.Equal(60, GlobalSettings.ghostRotations[2].eulerAngles.z, 3);
			Assert.Equal(1f, GlobalSettings.ghostFinishTimeLoaded);
			Assert.Equal(9, GlobalSettings.ghostFrameIndex[2]);
		}
	}

	[Fact]
	public void AGhostThatFillsItsWholeBufferPlaysToItsLastFrame()
	{
		using (Play play = new Play())
		{
			// The images, race 1's map and a ghost of as many frames as the buffer holds, a frame every 0.1 ms.
			string shipped = Engine.resourcesPath, resources = Path.Combine(play.data, "Resources");
			Directory.CreateDirectory(Path.Combine(resources, "RecordingsBIN"));
			Directory.CreateDirectory(Path.Combine(resources, "RaceLevels"));
			foreach (string image in Directory.GetFiles(shipped))
				File.Copy(image, Path.Combine(resources, Path.GetFileName(image)));
			File.Copy(Path.Combine(shipped, "RaceLevels/Level1.txt"), Path.Combine(resources, "RaceLevels/Level1.txt"));
			int frames = GlobalSettings.ghostPositions.Length;
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(resources, "RecordingsBIN/Record1.bytes"))))
			{
				w.Write((float)frames);
				for (int i = 0; i < frames; i++)
				{
					w.Write(1 + i * 0.01f); w.Write(-5.7f); w.Write(0f); w.Write(i * 0.0001f); w.Write(0f);
				}
			}
			Engine.resourcesPath = resources;
			try
			{
				GlobalSettings.raceMode = true;
				play.StartLevel(1, 1, 5, null);
				play.host.Wait(5);
			}
			finally
			{
				Engine.resourcesPath = shipped;
			}
			Assert.Equal(1 + (frames - 1) * 0.01f, Play.Find("GhostSkater").position.x, 1);
		}
	}

	[Fact]
	public void EachRaceHasItsLocationFromTheMenuOnEitherPage()
	{
		using (Play play = new Play())
		{
			Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 4, 1, 1, 2, 2, 3, 3, 4, 4 },
				new[] { 1, 4, 5, 8, 9, 12, 13, 16, 17, 19, 20, 22, 23, 26, 27, 30 }.Select(GlobalSettings.GetRaceLocation));
			GlobalSettings.ResetUserData();
			GlobalSettings.UnlockFullVersion();
			GlobalSettings.SaveNumberOfRacesUnlocked(16);
			play.Load(3);
			play.Frames(1);
			play.host.Run(new StringReader("tap 424 190  # races\nwait 2\ntap 436 34  # next page\nwait 0.5\ntap 60 245  # race 16\nwait 2"));
			Assert.Equal(1, play.Scene);
			Assert.Equal(16, GlobalSettings.levelSelectCurrentLevelNumber);
			Assert.Equal(4, GlobalSettings.levelSelectCurrentLocationNumber);
		}
	}
}
