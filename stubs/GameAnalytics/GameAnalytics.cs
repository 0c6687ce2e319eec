// Stand-in for the GameAnalytics service, which can't be had here: each event prints one line
// with its kind and every field it was given.
using System;

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Start, Complete, Fail }

	public enum GAResourceFlowType { Source, Sink }

	public static class GameAnalytics {
		public static void NewDesignEvent(string eventName) => Console.WriteLine("analytics: design " + eventName);

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
			Console.WriteLine($"analytics: progression {status} {progression01}:{progression02}:{progression03} score {score}");

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) =>
			Console.WriteLine($"analytics: resource {flowType} {currency} {amount} item type '{itemType}' item id '{itemId}'");
	}
}
