// The scenes, as Unity's inspector would have set them up: one builder for each build index. Art
// is a blank placeholder; positions are in world units, one unit a screen pixel at the cameras'
// orthographic size of 160 (480 x 320).
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.sceneNames.Clear();
		Add(0, "start", BuildStart);
		Add(1, "ingame", BuildInGame);
		Add(2, "endgame", BuildEndGame);
		Add(3, "menu_a", BuildMenuA);
		Add(4, "menu_b", BuildMenuB);
	}
	static void Add(int index, string name, Action build)
	{
		Engine.sceneNames[index] = name;
		if (build != null) Engine.scenes[index] = build;
	}

	/// <summary>An object at (x, y, z), under parent when one is given, with a blank material when it is drawn.</summary>
	public static Transform Make(string name, Transform parent, float x, float y, float z, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		foreach (Type type in components)
		{
			Component c = go.AddComponent(type);
			if (c is Renderer) ((Renderer)c).sharedMaterial = new Material((Shader)null);
		}
		return go.transform;
	}
	/// <summary>A 3D text with its renderer, as Unity creates one.</summary>
	public static Transform Text(string name, Transform parent, float x, float y, string text)
	{
		Transform t = Make(name, parent, x, y, 0, typeof(MeshRenderer), typeof(TextMesh));
		((TextMesh)t.GetComponent(typeof(TextMesh))).text = text;
		return t;
	}
	/// <summary>A drawn quad of w x h units.</summary>
	public static Transform Quad(string name, Transform parent, float x, float y, float w, float h)
	{
		Transform t = Make(name, parent, x, y, 0, typeof(MeshRenderer));
		t.localScale = new Vector3(w, h, 1);
		return t;
	}
	/// <summary>A sound object: an AudioSource that does not play on its own.</summary>
	public static GameObject Sound(string name)
	{
		return Make(name, null, 0, 0, 0, typeof(AudioSource)).gameObject;
	}
	public static Camera MainCamera(string name, float x, float y)
	{
		Transform t = Make(name, null, x, y, -100, typeof(Camera));
		t.gameObject.tag = "MainCamera";
		return t.camera;
	}
	static T Script<T>(string name) where T : MonoBehaviour
	{
		return (T)Make(name, null, 0, 0, 0, typeof(T)).GetComponent(typeof(T));
	}

	/// <summary>Scene 0: the splash logo and its background, the second logo, the loading panel with its label.</summary>
	static void BuildStart()
	{
		MainCamera("Main Camera", 0, 0);
		StartSceneScript start = Script<StartSceneScript>("StartScene");
		start.fendaRoBackground = Quad("SplashBackground", null, 0, 0, 480, 320);
		start.fendaRoLogo = Quad("SplashLogo", null, 0, 0, 256, 128);
		start.splashTransform = start.fendaRoLogo;
		start.tgLogo = Quad("SecondLogo", null, 0, 40, 256, 128);
		start.loadingPanelParent = Quad("LoadingPanel", null, 0, -100, 160, 40);
		start.loadingPanel3DText = Text("LoadingText", start.loadingPanelParent, 0, 0, "Loading.");
		Script<FlurryAndroidEventStuff>("Flurry");
	}

	/// <summary>Scene 2: the scrolling credits over a background, the hourglass, and the sounds.</summary>
	static void BuildEndGame()
	{
		MainCamera("Main Camera", 0, 0);
		EndGameScript end = Script<EndGameScript>("EndGame");
		end.endgameBackground = Quad("EndgameBackground", null, 0, 0, 480, 320);
		end.scrollingTextParent = Make("ScrollingText", null, 0, 0, -1);
		end.textTitle = Text("TitleText", end.scrollingTextParent, 0, 140, "Credits");
		end.textTitleShadow = Text("TitleTextShadow", end.scrollingTextParent, 1, 139, "");
		end.textBody = Text("BodyText", end.scrollingTextParent, 0, 110, "");
		end.textBodyShadow = Text("BodyTextShadow", end.scrollingTextParent, 1, 109, "");
		end.loadingHourglass = Quad("LoadingHourglass", null, 200, -130, 32, 32);
		end.soundButtonPress = Sound("SoundButtonPress");
		end.soundMenuMusic = Sound("SoundMenuMusic");
	}
}
