// Stand-in for the MobusiAds plugin (not rebuilt): keeps the banners and interstitials asked for and
// the banners hidden.
using System.Collections.Generic;

public static class MobusiAdSDK
{
	public static readonly List<string> calls = new List<string>();

	public static void LoadAd(string zoneId, int position) => StandIns.Keep(calls, "MobusiAds LoadAd " + zoneId + " " + position);

	public static void showMobusiAd(string zoneId) => StandIns.Keep(calls, "MobusiAds showMobusiAd " + zoneId);

	public static void HideBanner(string zoneId) => StandIns.Keep(calls, "MobusiAds HideBanner " + zoneId);
}
