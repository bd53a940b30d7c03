/*
 * Starts the lite build. It sets the global lite and iPad flags, picks the links that match the
 * device aspect, and locks rotation and screen dimming. It then requests the menu scene and plays
 * the logo movie straight away from Start. Update only animates the loading dots.
 */
using UnityEngine;

public class StartSceneScript_LITE : MonoBehaviour {
	private bool firstLoad = true;
	private float timePass = 0.0f;
	private float timeDelay = 0.3f;
	private bool showLoadingMenu = false;
	private string loadText = "Loading";
	private float animateTimer = 0.0f;
	private float animateDelay = 0.6f;
	private int dotCount = 0;
	private TextMesh loadingTextMesh;
	public Transform loadingPanel3DText;
	
	// Use this for initialization
	void Start () {
		
		// ipadVersion must be set before the branch below, because the choice of links depends on
		// it.
		GlobalSettings.ipadVersion = GlobalSettings.IsIpadAspect();
        GlobalSettings.liteMode = true;
		if(GlobalSettings.ipadVersion)
		{
			// On a non-iPad device paidVersionLink is left as it was, and only reviewLink changes.
			GlobalSettings.paidVersionLink = GlobalSettings.paidVersionLink_HD;
			GlobalSettings.reviewLink = GlobalSettings.reviewLinkLITE_HD;
		
		}
		else
		{
			GlobalSettings.reviewLink = GlobalSettings.reviewLinkLITE;
		}
		iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		
        loadingTextMesh = loadingPanel3DText.GetComponent("TextMesh") as TextMesh;
		iPhoneSettings.screenCanDarken = false;
		if (Input.deviceOrientation == (DeviceOrientation.LandscapeRight))
		{
			Screen.orientation = (ScreenOrientation.LandscapeRight);
		}
		if (Input.deviceOrientation == (DeviceOrientation.LandscapeLeft))
		{
			Screen.orientation = (ScreenOrientation.LandscapeLeft);
			
		}
		// The scene load is requested once in Start, with no delay and before the movie call.
		Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_A);
		EtceteraTwoBinding.playMovie("TGLogo.m4v",false,true,false);
	}
	
	// Update is called once per frame
	void Update () {
		timePass += Time.deltaTime;
		if(firstLoad)
		{
			firstLoad = false;
			
			
		}
		UpdateLoadingMenu();
	}
	
	private void UpdateLoadingMenu()
	{
		animateTimer += Time.deltaTime;
		// animateTimer starts at 0 against a delay of 0.6, so the plain "Loading" text shows only
		// until the first step, about 0.6 s in. The text then cycles one to four dots and dotCount
		// resets to 0 after four.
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
