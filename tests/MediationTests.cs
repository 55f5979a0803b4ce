/*
 * Runs the game and the mediation layer, then checks what was sent to the ad networks by reading
 * their recorded calls, the session count kept in PlayerPrefs, and the static calls made through
 * the Java bridge. Most tests start with Play.Start and move time forward with Engine.Run or
 * Engine.Step before asserting. Interstitial calls are found by the substring "how", which matches
 * both "Show" and "showMobusiAd". The last tests deliver offer replies to the incent object and
 * check its static fields and the visibility of its button.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// Jobs 7 and 8: ad mediation and the incent offer.
public class MediationTests
{
	/// <summary>
	/// Exact call strings the tests search for in the recorded SDK calls.
	/// </summary>
	private const string MobusiBanner = "MobusiAds LoadAd YOUR_ANDROID_MOBUSIADS_BANNER_ZONE_ID 5";
	private const string AdMobBanner = "AdMob banner LoadAd YOUR_ANDROID_ADMOB_BANNER_UNIT_ID";
	private const string Bridge = "com.mobusi.sdkincentmobusi.MobusiUnityIncentBridge";

	[Fact]
	public void NetworksAreSetUpOnceAndTheBannerShowsEachRound()
	{
		Play.Start();
		Engine.Run(0.1f);
		Application.LoadLevel("Game");
		Engine.Run(0.1f);
		// Assert.Single with a value passes only if exactly one entry equals it, so a repeated
		// setup on the second scene load would fail.
		Assert.Single(Vungle.calls, "Vungle init YOUR_ANDROID_VUNGLE_APP_ID");
		Assert.Single(AdColony.calls, "AdColony Configure YOUR_ANDROID_ADCOLONY_APP_ID");
		Assert.Equal(2, MobusiAdSDK.calls.Count(c => c == MobusiBanner));
		// Two sessions are expected, one after Play.Start and one after the Game scene is loaded.
		Assert.Equal(2, PlayerPrefs.GetInt(MobusiMediationLayerConstants.PREFS_SESSIONS, 0));
	}

	// Banner table: MobusiAds weight 5, then AdMob weight 5; the session cycles 1..10.
	[Theory]
	[InlineData(10, 1, MobusiBanner, "MobusiAds HideBanner YOUR_ANDROID_MOBUSIADS_BANNER_ZONE_ID")]
	[InlineData(5, 6, AdMobBanner, "AdMob banner Hide YOUR_ANDROID_ADMOB_BANNER_UNIT_ID")]
	public void SessionPicksTheBannerNetworkAndGameOverHidesIt(int stored, int session, string banner, string hidden)
	{
		Play.Start();
		PlayerPrefs.SetInt(MobusiMediationLayerConstants.PREFS_SESSIONS, stored);
		Engine.Run(0.1f);
		// A stored 10 wraps to session 1, which falls within the first network's weight of 5,
		// while a stored 5 becomes 6, which falls past it into the second.
		Assert.Equal(session, PlayerPrefs.GetInt(MobusiMediationLayerConstants.PREFS_SESSIONS, 0));
		Assert.Contains(banner, MobusiAdSDK.calls.Concat(InterstitialAd.calls));
		Play.LoseRound();
		Assert.Contains(hidden, MobusiAdSDK.calls.Concat(InterstitialAd.calls));
	}

	// Session 6 falls to AdMob's share of the interstitial table; without an AdMob ad the second pass
	// takes MobusiAds.
	[Theory]
	[InlineData(true, "AdMob interstitial Show YOUR_ANDROID_ADMOB_INTERSTITIAL_UNIT_ID")]
	[InlineData(false, "MobusiAds showMobusiAd YOUR_ANDROID_MOBUSIADS_INTERSTITIAL_ZONE_ID")]
	public void InterstitialFallsBackToAnyReadyNetwork(bool adMobReady, string shown)
	{
		Play.Start();
		PlayerPrefs.SetInt(MobusiMediationLayerConstants.PREFS_SESSIONS, 4);
		Engine.Run(0.1f);
		Play.LoseRound();
		// The readiness flag is set after the round is lost and before the 2.6 seconds run, so it
		// is in place when the interstitial is chosen.
		AdMobAds.instance.ads_interstitial_available_AdMob = adMobReady;
		Engine.Run(2.6f);
		// The latest show call is taken, so any earlier show cannot satisfy the test.
		Assert.Equal(shown, MobusiAdSDK.calls.Concat(InterstitialAd.calls).Last(c => c.Contains("how")));
	}

	[Fact]
	public void NoAdsShowOncePurchased()
	{
		Play.Start();
		PlayerPrefs.SetInt("Purchased", 1);
		Play.LoseRound();
		Engine.Run(2.6f);
		// Besides showing nothing, no banner may be loaded by either network.
		Assert.DoesNotContain(MobusiAdSDK.calls.Concat(InterstitialAd.calls), c => c.Contains("how") || c.Contains("banner LoadAd") || c == MobusiBanner);
	}

	[Theory]
	[InlineData("")]
	[InlineData("not json")]
	[InlineData("{\"status\":\"error\",\"data\":[\"Vungle\"],\"ads\":[{\"AdMob\":\"50\"}]}")]
	[InlineData("{\"status\":\"ok\",\"data\":[],\"ads\":[]}")]
	public void BadOrEmptyJsonSetsUpAndShowsNothing(string json)
	{
		Play.Reset();
		GameObject mediation = new GameObject("Mediation");
		MobusiMediationLayer layer = mediation.AddComponent<MobusiMediationLayer>();
		mediation.AddComponent<AdMobAds>();
		bool raised = false;
		layer.OnMediationSDKInit = initialized => raised = true;
		layer.OnMediationAdsInit = (initialized, zone) => raised = true;
		// Both parse entry points get the same input, so each bad case is checked for the SDK list
		// and for the ad table alike.
		mediation.SendMessage("ParseSDKJSON", json);
		mediation.SendMessage("ParseMediationJSON", json);
		Assert.False(raised);
		Assert.False(layer.IsInitialized());
		Assert.Empty(Vungle.calls);
		Assert.Empty(InterstitialAd.calls);
	}

	[Fact]
	public void OfferIsRequestedShownAndReclaimedThroughTheJavaBridge()
	{
		Play.Start();
		var request = AndroidJavaClass.staticCalls.Single();
		// The offer request must be the only static bridge call made during start, and the
		// identifier is its third argument.
		Assert.Equal((Bridge, "GetOfferIncent", "INCENT_ID_PLACEHOLDER"), (request.className, request.methodName, request.args[2]));
		// The reply is split on '#': the assertions expect its parts in the order URL, icon, name.
		GameObject.Find("SDKIncentMobusi").SendMessage("OFFER_RECEIVED", "http://offer#http://icon.png#Party App");
		Engine.Step();
		Assert.True(GameObject.Find("SDKIncentMobusi").GetComponent<SDKIncentMobusi>().botonApp.activeSelf);
		Assert.Equal(("Party App", "http://icon.png"), (SDKIncentMobusi.nameOffer, SDKIncentMobusi.imageOffer));
		Assert.Equal("http://offer", SDKIncentMobusi.urlOffer);
		Assert.True(SDKIncentMobusi.spriteIcon == null);
		// Reclaiming rewards must add a second static call through the same bridge class.
		MobusiIncentSDKV2.reclaimRewards("19");
		var reclaim = AndroidJavaClass.staticCalls.Last();
		Assert.Equal((Bridge, "GetTokenIncent", "YOUR_TOKEN"), (reclaim.className, reclaim.methodName, reclaim.args[2]));
	}

	[Theory]
	[InlineData("", false)]
	[InlineData("http://offer", true)]
	public void OfferButtonShowsForAnyReplyButAnEmptyOne(string reply, bool shown)
	{
		Play.Start();
		SDKIncentMobusi incent = GameObject.Find("SDKIncentMobusi").GetComponent<SDKIncentMobusi>();
		// A reply without '#' still shows the button but sets no offer name.
		incent.OFFER_RECEIVED(reply);
		Assert.Equal(shown, incent.botonApp.activeSelf);
		Assert.Null(SDKIncentMobusi.nameOffer);
	}
}
