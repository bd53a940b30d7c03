/*
 * Manages an analytics session through static FlurryAndroid calls and logs named events. The
 * static flag startedFlurrySession is shared by every instance. Pausing or quitting ends the
 * session and records the time, and Update opens it again once more than waitTillRestartSession
 * seconds have passed. Each start, end, pause and quit also increments its own counter in
 * PlayerPrefs.
 */
using UnityEngine;

public class FlurryAndroidEventStuff : MonoBehaviour {

	public static bool startedFlurrySession = false;

	/// <summary>
	/// With the default of 3, a session that ended at Time.time 10 restarts on the first Update
	/// after 13. At launch lastTimeEndedSession is 0, so the first session starts once Time.time
	/// passes 3.
	/// </summary>
	public static float waitTillRestartSession = 3;
	public static float lastTimeEndedSession = 0;
	
	public enum FlurryEvent:int
    {
        EVENT_EARN_BUTTON = 0,
        EVENT_BUY_NOW_BUTTON = 1,
		EVENT_FINISH_LITE = 2,
		EVENT_CHANGE_SKATER = 3,
		EVENT_UNLOCKED_FULL_TAPJOY = 4,
		EVENT_UNLOCKED_FULL_IAB = 5,
		EVENT_EARNED_TAPJOY_CREDITS = 6,
    }
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if(startedFlurrySession == false)
		{
			if(Time.time - lastTimeEndedSession > waitTillRestartSession)
			{
				StartFlurrySession();	
			}
		}
	}
	
	public static void StartFlurrySession()
	{
		// GetInt returns 0 for a missing key, so the first start stores 1.
		int startedCount = PlayerPrefs.GetInt("STARTEDFLURRYCOUNT");
        startedCount += 1;
        PlayerPrefs.SetInt("STARTEDFLURRYCOUNT", startedCount);
		
		startedFlurrySession = true;
		
		FlurryAndroid.onStartSession(GlobalSettings.GetFlurryID());	
	}
	
	public static void EndFlurrySession()
	{
		// Ending only does anything while a session is open, so a pause followed by a quit ends
		// and counts the session just once.
		if(startedFlurrySession == true)
		{
			int endedCount = PlayerPrefs.GetInt("ENDEDFLURRYCOUNT");
	        endedCount += 1;
	        PlayerPrefs.SetInt("ENDEDFLURRYCOUNT", endedCount);
			
			FlurryAndroid.onEndSession();
			
			startedFlurrySession = false;
			lastTimeEndedSession = UnityEngine.Time.time;
		}
		
	}
	
	void OnApplicationPause()
	{
		int pauseCount = PlayerPrefs.GetInt("PAUSECOUNT");
        pauseCount += 1;
        PlayerPrefs.SetInt("PAUSECOUNT", pauseCount);
		
		EndFlurrySession();
	}
	
	void OnApplicationQuit()
	{
		int quitCount = PlayerPrefs.GetInt("QUITCOUNT");
        quitCount += 1;
        PlayerPrefs.SetInt("QUITCOUNT", quitCount);
		
		EndFlurrySession();
	}
	
	/// <summary>
	/// Turns each enum value into a fixed event name. A value outside the enum, such as an integer
	/// 7 cast to FlurryEvent, is logged as "UNKNOWN EVENT".
	/// </summary>
	public static void LogEvent(FlurryEvent theEvent)
	{
		string eventString = string.Empty;
		
		if(theEvent == FlurryEvent.EVENT_EARN_BUTTON)
		{
			eventString = "EARN_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_BUY_NOW_BUTTON)
		{
			eventString = "BUY_PRO_PACK_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_FINISH_LITE)
		{
			eventString = "FINISHED_LITE_LEVELS";
		}
		else if(theEvent == FlurryEvent.EVENT_CHANGE_SKATER)
		{
			eventString = "CHANGE_SKATER_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_UNLOCKED_FULL_TAPJOY)
		{
			eventString = "UNLOCKED_FULL_VIA_TAPJOY";
		}
		else if(theEvent == FlurryEvent.EVENT_UNLOCKED_FULL_IAB)
		{
			eventString = "UNLOCKED_FULL_VIA_IAB";
		}
		else if(theEvent == FlurryEvent.EVENT_EARNED_TAPJOY_CREDITS)
		{
			eventString = "EARNED_TAPJOY_CREDITS";
		}
		else
		{
			eventString = "UNKNOWN EVENT";
		}
		
		FlurryAndroid.logEvent(eventString, false);
	}
}
