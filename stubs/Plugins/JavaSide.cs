// Stand-in for the Java side that TapjoyUtils reaches (the Tapjoy offer-wall service is not
// rebuilt): the log switch, Unity's current activity and the Tapjoy connection. The balance is 0
// (unpaid); only a test's own call to SetBalance may change it.
using UnityEngine;

namespace JavaSide
{
	public static class TapjoyLog
	{
		public static void enableLogging(bool enable) { }
	}

	public class Activity { }

	public static class UnityPlayer
	{
		public static Activity currentActivity = new Activity();
	}

	public class TapjoyConnect
	{
		static TapjoyConnect instance;
		static int balance;
		bool replied;

		/// <summary>For tests only: the points the offer wall holds for this user.</summary>
		public static void SetBalance(int points) { balance = points; }

		public static void requestTapjoyConnect(Activity activity, string appId, string secretKey)
		{
			instance = new TapjoyConnect();
			Engine.Say("tapjoy connect");
		}
		public static TapjoyConnect getTapjoyConnectInstance() { return instance; }
		public void initVideoAd() { }
		public void showOffers() { Engine.Say("tapjoy show-offers"); }
		public void getFeaturedApp() { }
		public void refreshDisplayAd() { }
		/// <summary>The reply arrives at once: didReceiveGetTapPointsData turns true.</summary>
		public void getTapPoints() { replied = true; }
		public void spendTapPoints(int points) { balance -= points; }
		public bool didReceiveGetTapPointsData() { return replied; }
		public bool didReceiveGetTapPointsDataFail() { return false; }
		public int getTapPointsTotal() { return balance; }
	}
}
