// Stand-in for the Mobclix Android ad plug-in (an ad service is not rebuilt): it records the banner
// shown or hidden in the host's output, and an ad request raises adDidLoadEvent.
using System;
using UnityEngine;

public enum MobclixAndroidAd { Phone_320x53 }

public static class MobclixAndroidManager
{
	public static event Action adDidLoadEvent;
	internal static void AdLoaded() { if (adDidLoadEvent != null) adDidLoadEvent(); }
	internal static void Reset() { adDidLoadEvent = null; }
}

public static class MobclixAndroid
{
	public static bool bannerShown;
	internal static void Reset() { bannerShown = false; MobclixAndroidManager.Reset(); }
	public static float getScreenDensity() { return 1f; }
	public static void createBanner(MobclixAndroidAd type, float x, float y)
	{
		bannerShown = true;
		Engine.Say("ad create-banner " + type + " " + x + " " + y);
	}
	public static void hideBanner(bool hide)
	{
		bannerShown = !hide;
		Engine.Say("ad hide-banner " + hide.ToString().ToLower());
	}
	public static void getAd()
	{
		Engine.Say("ad get-ad");
		MobclixAndroidManager.AdLoaded();
	}
}
