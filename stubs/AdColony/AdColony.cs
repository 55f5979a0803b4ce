// Stand-in for the AdColony plugin (not rebuilt): a configured zone always has a video, which plays at
// once and reports through the delegates the code set.
using System;
using System.Collections.Generic;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	public static Action<bool, string> OnAdAvailabilityChange;
	public static readonly List<string> calls = new List<string>();
	private static readonly List<string> zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.AddRange(zoneIds);
		StandIns.Keep(calls, "AdColony Configure " + appId);
	}

	public static bool IsVideoAvailable(string zoneId) => zones.Contains(zoneId);

	public static void ShowVideoAd(string zoneId)
	{
		StandIns.Keep(calls, "AdColony ShowVideoAd " + zoneId);
		OnVideoFinished?.Invoke(true);
	}

	public static void ShowV4VC(bool popup, string zoneId)
	{
		StandIns.Keep(calls, "AdColony ShowV4VC " + zoneId);
		OnV4VCResult?.Invoke(true, zoneId, 1);
	}

	internal static void Reset()
	{
		OnVideoFinished = null;
		OnV4VCResult = null;
		OnAdAvailabilityChange = null;
		calls.Clear();
		zones.Clear();
	}
}
