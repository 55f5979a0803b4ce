// Shared by the stand-ins for the services that are not rebuilt (ads, analytics, store, sign-in): each
// keeps what it was asked to do, for the host and tests to read, and writes a line.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine.Advertisements;

internal static class StandIns
{
	public static void Keep(List<string> calls, string call)
	{
		calls.Add(call);
		Console.WriteLine(call);
	}

	// Called by Engine.Reset.
	public static void Reset()
	{
		FlurryManager.events.Clear();
		AdColony.Reset();
		Vungle.Reset();
		Advertisement.Reset();
		MobusiAdSDK.calls.Clear();
		InterstitialAd.calls.Clear();
		StoreInventory.Reset();
		PlayGamesPlatform.calls.Clear();
	}
}
