/*
 * Runs a two-stage splash screen and then loads the menu scene. For the first timeDelay seconds
 * only fendaRoLogo is in view. Update then swaps it once for tgLogo and the loading panel, and
 * starts animating the dot text on every frame after that. Once a further secondTimeDelay has
 * passed, it asks for the menu scene to load. Items are shown and hidden by moving their
 * transforms 10000 units along x, not by disabling them. Start must run before the first Update,
 * because it caches the TextMesh that the dot animation writes to.
 */
using UnityEngine;

public class StartSceneScript : MonoBehaviour {
	public Transform fendaRoLogo;
	public Transform fendaRoBackground;
	public Transform tgLogo;
	public Transform loadingPanelParent;
	private bool firstLoad = true;
    private bool loadingScene = false;
	private float timePass = 0.0f;
    private float secondTimePass = 0.0f;
	private float timeDelay = 2.2f;
	private float secondTimeDelay = 0.2f;
	private float animateTimer = 0.2f;
	private float animateDelay = 0.4f;
	private bool secondSplash = false;
	public Transform splashTransform;
	private bool showLoadingMenu = false;
	private string loadText = "Loading.";
	private int dotCount = 0;
	private TextMesh loadingTextMesh;
	public Transform loadingPanel3DText;
	
	// Use this for initialization
	void Start () {
		// The cached TextMesh is written on every frame after the swap, so loadingPanel3DText must
		// carry one.
		loadingTextMesh = loadingPanel3DText.GetComponent("TextMesh") as TextMesh;
		ShowItem(this.fendaRoLogo);
		HideItem(this.tgLogo);
		HideItem(loadingPanelParent);
		
		FlurryAndroidEventStuff.StartFlurrySession();
		// Only the two landscape readings are matched, so portrait, face-up or unknown
		// orientations leave Screen.orientation unchanged.
		if (Input.deviceOrientation == (DeviceOrientation.LandscapeRight))
		{
			Screen.orientation = (ScreenOrientation.LandscapeRight);
		}
		if (Input.deviceOrientation == (DeviceOrientation.LandscapeLeft))
		{
			Screen.orientation = (ScreenOrientation.LandscapeLeft);
			
		}
	}
	
	private void ScaleSplashImage()
	{
    	if( GlobalSettings.ipadVersion )
		{
        	// Each call compounds the scale: an x scale of 1.0 becomes 0.98, then 0.9604 on a
        	// second call, and the position moves 16 more units right each time.
        	splashTransform.localScale = new Vector3( 0.98f * splashTransform.localScale.x,splashTransform.localScale.y,( 1.00f * splashTransform.localScale.z ));
			splashTransform.position = new Vector3(splashTransform.position.x+16,splashTransform.position.y, splashTransform.position.z);
		}
   	}
	
	// Update is called once per frame
	void Update () {
		if(firstLoad)
		{
			if(!GlobalSettings.liteMode)
			{
				GlobalSettings.triedToAuthenticateAlready = true;
			
			}
			firstLoad = false;
		}
		timePass += Time.deltaTime;
		// With the delays 2.2 and 0.2, the swap happens on the first frame at or after 2.2 s. The
		// load starts once secondTimePass exceeds 0.2, about 2.4 s in all, because secondTimePass
		// only grows after the swap threshold.
		if(timePass >= timeDelay)
		{
			if(!secondSplash)
			{
				HideItem(this.fendaRoLogo);
				HideItem(this.fendaRoBackground);
				ShowItem(this.tgLogo);
				ShowItem(loadingPanelParent);
				secondSplash = true;
			}
			secondTimePass += Time.deltaTime;
			if(secondTimePass>secondTimeDelay && loadingScene==false)
			{
				// The flag is set before the load request, so the scene is requested only once.
				loadingScene=true;
				Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_A);
				
			}
		}
		
		
		if(secondSplash)
		{
			UpdateLoadingMenu();
		}
	}
	
	private void UpdateLoadingMenu()
	{
		// animateTimer starts at 0.2 against a delay of 0.4, so the first step comes about 0.2 s
		// after the panel appears. The text then cycles "Loading.." to "Loading...." to "Loading",
		// then back.
		animateTimer += Time.deltaTime;
		if(animateTimer > animateDelay)
		{
			dotCount += 1;
			if(dotCount == 1)
                loadText = "Loading..";
			else if(dotCount == 2)
                loadText = "Loading...";
            else if( dotCount == 3 )
                loadText = "Loading....";				
			else if(dotCount == 4)
            {
                loadText = "Loading";
				dotCount = 0;
            }

			animateTimer = 0.0f;
		}
		loadingTextMesh.text = loadText;
	}
	
	private void HideItem(Transform theItem)
	{
		// Any x above -100 counts as on screen. Hiding is skipped if the item is already off
		// screen, so repeated calls do not push it further.
		if(theItem.position.x > -100)
		{	
			theItem.position = new Vector3(theItem.position.x - 10000,theItem.position.y,theItem.position.z);
		}
	}
	
	private void ShowItem(Transform theItem)
	{
		// This mirrors HideItem: only an item already moved below -100 is brought back, so showing
		// a visible item does nothing.
		if(theItem.position.x < -100)
		{	
			theItem.position = new Vector3(theItem.position.x + 10000,theItem.position.y,theItem.position.z);
		}
	}
}
