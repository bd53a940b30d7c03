// The host: what Unity's player does around the game's scripts. It registers a builder for each
// scene, runs frames at 30 a second, feeds the input script's touches and keys, and prints the
// loads, the output lines of the stand-ins and a summary.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Host
{
	TextWriter output;

	public Host(string dataPath, int seed, TextWriter output)
	{
		this.output = output;
		Engine.Reset(dataPath);
		UnityEngine.Random.InitState(seed);
		Scenes.Register();
		Engine.sceneLoaded += index => output.WriteLine("scene " + index + " " + Engine.sceneNames[index]);
		Engine.output += line => output.WriteLine(line);
	}

	public void Start() { Engine.LoadScene(0); }

	public void Wait(float seconds)
	{
		for (int i = 0; i < Frames(seconds); i++) Engine.Frame();
	}
	static int Frames(float seconds) { return (int)Math.Round(seconds / Engine.frameTime); }

	/// <summary>Down for one frame, lifted the next.</summary>
	public void Tap(float x, float y) { Hold(x, y, 0); }
	public void Hold(float x, float y, float seconds)
	{
		Input.SetTouch(x, y, TouchPhase.Began);
		Engine.Frame();
		for (int i = 1; i < Frames(seconds); i++) Engine.Frame();
		Input.SetTouch(x, y, TouchPhase.Ended);
		Engine.Frame();
	}
	/// <summary>Down at the first point, moved to the second over S seconds, then lifted.</summary>
	public void Drag(float x1, float y1, float x2, float y2, float seconds)
	{
		Input.SetTouch(x1, y1, TouchPhase.Began);
		Engine.Frame();
		int frames = Math.Max(1, Frames(seconds));
		for (int i = 1; i <= frames; i++)
		{
			Input.SetTouch(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames, TouchPhase.Moved);
			Engine.Frame();
		}
		Input.SetTouch(x2, y2, TouchPhase.Ended);
		Engine.Frame();
	}
	public void Key(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame();
	}

	/// <summary>One command a line: wait S, tap X Y, hold X Y S, drag X1 Y1 X2 Y2 S, key NAME, print; # starts a comment.</summary>
	public void Run(TextReader script)
	{
		string line;
		while ((line = script.ReadLine()) != null)
		{
			int hash = line.IndexOf('#');
			string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "wait" && w.Length == 2) Wait(Number(w[1]));
			else if (w[0] == "tap" && w.Length == 3) Tap(Number(w[1]), Number(w[2]));
			else if (w[0] == "hold" && w.Length == 4) Hold(Number(w[1]), Number(w[2]), Number(w[3]));
			else if (w[0] == "drag" && w.Length == 6) Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), Number(w[5]));
			else if (w[0] == "key" && w.Length == 2) Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			else if (w[0] == "print" && w.Length == 1) Print();
			else throw new FormatException("bad script line: " + line);
		}
	}
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The player quits: OnApplicationQuit, then the summary.</summary>
	public void Quit()
	{
		Engine.Broadcast("OnApplicationQuit");
		Print();
	}

	public void Print()
	{
		foreach (string line in Summary()) output.WriteLine(line);
	}

	public static List<string> Summary()
	{
		List<string> s = new List<string>();
		s.Add("summary scene " + Application.loadedLevel);
		s.Add("liteMode " + GlobalSettings.liteMode + ", raceMode " + GlobalSettings.raceMode + ", useSkater " + GlobalSettings.useSkater
			+ ", levelSelectAutoMode " + GlobalSettings.levelSelectAutoMode + ", soundEnabled " + GlobalSettings.soundEnabled);
		s.Add("location " + GlobalSettings.levelSelectCurrentLocationNumber + ", level " + GlobalSettings.levelSelectCurrentLevelNumber
			+ ", score " + GlobalSettings.levelSelectCurrentScore + ", lives " + GlobalSettings.levelSelectNumberOfLives
			+ ", tokens " + GlobalSettings.levelSelectTokensCollectedTotal);
		s.Add("levels unlocked " + string.Join(" ", GlobalSettings.numberOfLevelsUnlocked) + ", completed " + string.Join(" ", GlobalSettings.numberOfLevelsCompleted));
		s.Add("races unlocked " + GlobalSettings.numberOfRacesUnlocked + ", completed " + GlobalSettings.numberOfRacesCompleted + ", totalFlags " + GlobalSettings.totalFlags);
		foreach (KeyValuePair<string, string> t in Texts())
			s.Add(t.Key + ": " + t.Value.Replace("\n", "\\n"));
		return s;
	}

	/// <summary>Every non-empty TextMesh and GUIText in the scene, by object name.</summary>
	public static List<KeyValuePair<string, string>> Texts()
	{
		List<KeyValuePair<string, string>> texts = new List<KeyValuePair<string, string>>();
		foreach (GameObject go in Engine.Objects())
		{
			TextMesh mesh = (TextMesh)go.GetComponent(typeof(TextMesh));
			GUIText gui = go.guiText;
			string text = mesh != null ? mesh.text : gui != null ? gui.text : null;
			if (!string.IsNullOrEmpty(text)) texts.Add(new KeyValuePair<string, string>(go.name, text));
		}
		return texts;
	}
}
