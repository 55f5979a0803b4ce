// Stand-in for Unity Ads (UnityEngine.Advertisements, not rebuilt): ready once initialized; Show plays
// at once and reports Finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static readonly List<string> calls = new List<string>();
		private static bool initialized;

		/// <summary>
		/// Fixed at true here, while Unity Ads reports support only on the platforms it runs on.
		/// </summary>
		public static bool isSupported => true;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			StandIns.Keep(calls, "UnityAds Initialize " + appId);
		}

		public static bool IsReady() => initialized;

		public static void Show(string zoneId, ShowOptions options)
		{
			StandIns.Keep(calls, "UnityAds Show " + zoneId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}

		internal static void Reset()
		{
			calls.Clear();
			initialized = false;
		}
	}
}
