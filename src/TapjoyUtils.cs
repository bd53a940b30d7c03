/*
 * Wraps a Java offers and ads library through Unity's Android JNI classes. Initialise must run
 * first. It attaches the thread, turns on logging, fetches the current activity, connects with the
 * app id and key, and caches the connect instance. Every other method calls through
 * tapjoyConnectInstance, which stays null until then. Tap point totals arrive asynchronously:
 * QueryTapPoints sends the request and UpdateQueryTapPoints polls for the answer.
 */
using UnityEngine;

public class TapjoyUtils : MonoBehaviour {
	
	public AndroidJavaClass tapjoyConnect;
	public AndroidJavaObject tapjoyConnectInstance;
	public AndroidJavaObject currentActivity;
	public bool queryDisplayAd = false;
	int tapPoints = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Initialise() 
	{
		// The current thread is attached to the Java VM before any JNI call is made from it.
		JavaVM.AttachCurrentThread();

		AndroidJavaClass tapjoyLog = new AndroidJavaClass("com.tapjoy.TapjoyLog");
		tapjoyLog.CallStatic("enableLogging", true);
		
		// Init Unity Player and Activity
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		// Init Tapjoy Connect library
		tapjoyConnect = new AndroidJavaClass("com.tapjoy.TapjoyConnect");
		tapjoyConnect.CallStatic("requestTapjoyConnect", currentActivity, "YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		
		// Init Tapjoy instance
		tapjoyConnectInstance = tapjoyConnect.CallStatic<AndroidJavaObject>("getTapjoyConnectInstance");
		
		// Init Video ads
		tapjoyConnectInstance.Call("initVideoAd");
	}
	
	public void ShowOffers() 
	{
		tapjoyConnectInstance.Call("showOffers");
	}
	
	public void GetDisplayAd() 
	{
		tapjoyConnectInstance.Call("getFeaturedApp");
		// Records that a featured-app request has been sent.
		queryDisplayAd = true;
	}
	
	public void RefreshDisplayAd() 
	{
				tapjoyConnectInstance.Call("refreshDisplayAd");
	}
	
	public void QueryTapPoints() 
	{
		// Get current Tap Points value for user
		tapjoyConnectInstance.Call("getTapPoints");
	}
	
	public void SpendTapPoints(int tapPointsToSpend) 
	{
		// Spend Tap Points
		tapjoyConnectInstance.Call("spendTapPoints",tapPointsToSpend);
	}
	
	/// <summary>
	/// Spends the cached tapPoints, which hold the last total read by UpdateQueryTapPoints, or 0 if
	/// no poll has succeeded yet.
	/// </summary>
	public void SpendTapPoints() 
	{
		// Spend Tap Points
		tapjoyConnectInstance.Call("spendTapPoints",tapPoints);
	}
	
	/// <summary>
	/// Returns the total once data has arrived and caches it, -999 if the request failed, or -1
	/// while it is still pending. For example, a poll made right after QueryTapPoints usually
	/// returns -1.
	/// </summary>
	public int UpdateQueryTapPoints() 
	{
		if(tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsData"))
		{
			tapPoints = tapjoyConnectInstance.Call<int>("getTapPointsTotal");
			
			return tapPoints;
		}
		else if(tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsDataFail"))
		{
			return -999;
		}
		
		return -1;
			
	}
}
