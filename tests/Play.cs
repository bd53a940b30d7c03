// The tests' way in: a fresh game (static state re-initialised, its own data folder) run through
// the example host, with frame stepping and look-ups by object name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	/// <summary>The game's static fields as first initialised. The runtime runs a type initializer once
	/// only, even through reflection, so each new game gets these values back (arrays as copies).</summary>
	static List<KeyValuePair<FieldInfo, object>> statics;

	public Play()
	{
		if (statics == null)
		{
			statics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type type in typeof(GlobalSettings).Assembly.GetTypes())
				if (!type.IsGenericTypeDefinition)
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
				}
		}
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
		host = new Host(data, 1, output);
	}
	static object Copy(object v) { return v is Array ? ((Array)v).Clone() : v is ArrayList ? ((ArrayList)v).Clone() : v; }

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	public void Load(int scene) { Engine.LoadScene(scene); }
	/// <summary>The saved defaults of a fresh install with these lives, then scene 1 on this level, a custom map
	/// replacing its text when one is given.</summary>
	public void StartLevel(int location, int level, int lives, string customLevel)
	{
		GlobalSettings.ResetUserData();
		GlobalSettings.levelSelectNumberOfLives = lives;
		GlobalSettings.SaveLevelSelectUserData();
		GlobalSettings.levelSelectCurrentLocationNumber = location;
		GlobalSettings.levelSelectCurrentLevelNumber = level;
		GlobalSettings.useCustomLevel = customLevel != null;
		GlobalSettings.currentCustomLevel = customLevel ?? string.Empty;
		Load(1);
	}
	/// <summary>A shipped map with a slam tile in the lower ground, four tiles past the checkpoint.</summary>
	public static string SlamMap(string path)
	{
		string[] rows = File.ReadAllLines(Path.Combine(Engine.resourcesPath, path));
		rows[2] = rows[2].Substring(0, 2 * 28) + "10" + rows[2].Substring(2 * 28 + 1);
		return string.Join("\n", rows);
	}
	public void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }
	public int Scene { get { return Application.loadedLevel; } }

	public static Transform Find(string name)
	{
		foreach (GameObject go in Engine.Objects())
			if (go.name == name) return go.transform;
		return null;
	}
	public static string Text(string name) { return ((TextMesh)Find(name).GetComponent(typeof(TextMesh))).text; }
	/// <summary>Shown: not moved off to the left by a Hide call.</summary>
	public static bool Shown(string name) { return Find(name).position.x > -100; }
}
