// Stand-in for the Unity Ads package (3.x API): no ad network. Ads are ready once initialized; showing one prints a line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }
		public static void Show() { if (isInitialized) Console.WriteLine("Unity Ads shown: default"); }
	}
}
