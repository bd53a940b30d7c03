using UnityEngine;

public class CutsceneLoader : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Loads the in-game scene at once; nothing is shown from this scene.
		Application.LoadLevel(GlobalSettings.SCENE_INGAME);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
