// The tests' way in: a fresh game (static state re-initialised, its own data folder) run through
// the example host, with frame stepping and look-ups by object name.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Play()
	{
		foreach (Type type in typeof(GlobalSettings).Assembly.GetTypes())
			if (type.TypeInitializer != null && !type.IsGenericTypeDefinition)
				type.TypeInitializer.Invoke(null, null);
		host = new Host(data, 1, output);
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	public void Load(int scene) { Engine.LoadScene(scene); }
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
