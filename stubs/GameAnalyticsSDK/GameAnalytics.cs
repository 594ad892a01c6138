// Stand-in for the GameAnalytics SDK: the five calls the game makes. It sends nothing anywhere
// and writes each event to the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			Debug.Log("analytics: design " + eventName);
		}

		public static void NewDesignEvent(string eventName, float eventValue)
		{
			Debug.Log("analytics: design " + eventName + " " + eventValue);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
		{
			Debug.Log("analytics: progression " + progressionStatus + " " + progression01);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
		{
			Debug.Log("analytics: progression " + progressionStatus + " " + progression01 + " " + score);
		}

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Debug.Log("analytics: resource " + flowType + " " + currency + " " + amount + " " + itemType + " " + itemId);
		}
	}
}
