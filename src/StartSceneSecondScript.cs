/*
 * Drives a loading overlay. Start caches the TextMesh, forces landscape-left orientation and turns
 * off autorotation and screen dimming. Before the 2 s threshold, the first Update applies the
 * autorotation locks once more. From the threshold on, the panel is moved onto this object, tgLogo
 * is moved off screen, and the dot text is animated on every frame.
 */
using UnityEngine;
using System.Collections;

public class StartSceneSecondScript : MonoBehaviour {
	private bool firstLoad = true;
	private float timePass = 0.0f;
	private float timeDelay = 2.0f;
	public Transform loadingPanelParent;
	private bool showLoadingIngame = false;
	private string loadText = "Loading";
	private float animateTimer = 0.0f;
	private float animateDelay = 0.6f;
	private int dotCount = 0;
	public Transform loadingPanel3DText;
	public Transform loadingPanelProgressPic;
	private TextMesh loadingTextMesh;
	
		public Transform tgLogo;
	// Use this for initialization
	void Start () {
		loadingTextMesh = loadingPanel3DText.GetComponent("TextMesh") as TextMesh;
		
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
		
		iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneSettings.screenCanDarken = false;
	}

	// Update is called once per frame
	void Update () {
		timePass += Time.deltaTime;
		// ShowLoadingScreen runs on every frame once 2.0 s have passed, not just once, so it sets
		// the same positions each frame.
		if(timePass >= timeDelay)
		{
			ShowLoadingScreen();
		
		}
		
		if(showLoadingIngame)
		{
			UpdateLoadingInGame();
		}
		else
		{
			// This branch is reached only before the panel shows, and firstLoad limits it to the
			// first such frame.
			if(firstLoad)
			{
				iPhoneKeyboard.autorotateToPortrait = false;
				iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
				iPhoneKeyboard.autorotateToLandscapeRight = false;
				iPhoneKeyboard.autorotateToLandscapeLeft = false;
				firstLoad = false;
			}
		}
	}
	
	IEnumerator DoTheLoad()
	{
		yield return 0;
	}
	
	void ShowLoadingScreen()
	{
		showLoadingIngame = true;
		// The panel takes this object's x and y but keeps its own z, so its depth stays the same.
		loadingPanelParent.position = new Vector3(transform.position.x,transform.position.y,loadingPanelParent.position.z);
		// tgLogo's x is set to a fixed -9999, not shifted by an offset.
		tgLogo.position = new Vector3(-9999,tgLogo.position.y,tgLogo.position.z);
	}
	
	void UpdateLoadingInGame()
	{
		animateTimer += Time.deltaTime;
		// The dot cycle steps every 0.6 s: one dot, then two, three and four, after which dotCount
		// resets to 0.
		if(animateTimer > animateDelay)
		{
			dotCount += 1;
			if(dotCount == 1)
                loadText = "Loading.";
			else if(dotCount == 2)
                loadText = "Loading..";
            else if( dotCount == 3 )
                loadText = "Loading...";				
			else if(dotCount == 4)
            {
                loadText = "Loading....";
				dotCount = 0;
            }

			animateTimer = 0.0f;
		}
		loadingTextMesh.text = loadText;
	}
}
