// Stand-in for the Flurry Android analytics plug-in (not rebuilt): it records sessions and events
// as lines of the host's output.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey) { Engine.Say("flurry start-session " + apiKey); }
	public static void onEndSession() { Engine.Say("flurry end-session"); }
	public static void logEvent(string eventName, bool isTimed) { Engine.Say("flurry event " + eventName); }
}
