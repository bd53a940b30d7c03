// Stand-in for Unity's device and player classes (UnityEngine is not rebuilt): Application, Time,
// Screen, Input, Resources, PlayerPrefs, Debug and the old iPhone settings. The device is an
// Android phone: isEditor is always false.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, A, D, M, O, P, S, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return Engine.internetReachability; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void OpenURL(string url) { Engine.Say("open-url " + url); }
		/// <summary>The load happens at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = index;
			Engine.RequestLoad(index, op);
			return op;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return Engine.time; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public static class Screen
	{
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
		public static iPhoneScreenOrientation screenOrientation;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>One finger, which is also mouse button 0 and Fire1, and keys pressed for one frame.
	/// The host sets them before each frame.</summary>
	public static class Input
	{
		static Touch[] current = new Touch[0];
		static Vector3 mouse;
		static bool held, pressed;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void Reset() { current = new Touch[0]; mouse = Vector3.zero; held = pressed = false; keys.Clear(); }

		/// <summary>Sets the finger for the next frame: Began presses, Moved and Stationary hold, Ended lifts.</summary>
		public static void SetTouch(float x, float y, TouchPhase phase)
		{
			Touch t = new Touch();
			t.position = new Vector2(x, y);
			t.phase = phase;
			current = new Touch[] { t };
			mouse = new Vector3(x, y, 0);
			pressed = phase == TouchPhase.Began;
			held = phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
		}
		public static void PressKey(KeyCode key) { keys.Add(key); }

		/// <summary>A lifted finger is gone the frame after it ended; keys last one frame.</summary>
		internal static void EndFrame()
		{
			pressed = false;
			keys.Clear();
			if (current.Length > 0 && (current[0].phase == TouchPhase.Ended || current[0].phase == TouchPhase.Canceled))
				current = new Touch[0];
			else if (current.Length > 0 && current[0].phase == TouchPhase.Began)
				current[0].phase = TouchPhase.Stationary;
		}

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetButtonDown(string name) { return name == "Fire1" && pressed; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }
	}

	/// <summary>The player's log is not kept.</summary>
	public static class Debug
	{
		public static void Log(object message) { }
	}

	public static class Resources
	{
		/// <summary>Finds path with any extension under the shipped Resources folder: text for a TextAsset,
		/// a blank texture for an image.</summary>
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Engine.resourcesPath, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				Object asset;
				if (typeof(Texture).IsAssignableFrom(type) && !file.EndsWith(".txt") && !file.EndsWith(".bytes"))
					asset = new Texture2D();
				else if (type.IsAssignableFrom(typeof(TextAsset)))
					asset = new TextAsset(File.ReadAllBytes(file));
				else
					continue;
				asset.name = Path.GetFileName(path);
				return asset;
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes { get { return data; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
	}

	/// <summary>Unity's own PlayerPrefs: a file in the data folder, written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Engine.dataPath, "unity-playerprefs.txt"); } }
		internal static void Reset() { values = null; }
		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
			}
			return values;
		}
		public static int GetInt(string key)
		{
			string v;
			return Values().TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
		}
		public static void SetInt(string key, int value)
		{
			Values()[key] = value.ToString(CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Engine.dataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
