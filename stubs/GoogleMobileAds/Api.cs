// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api, not rebuilt): just what AdMobAds
// calls. A banner shows once loaded until hidden; an interstitial reports itself loaded after LoadAd.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner,
	}

	public enum AdPosition
	{
		Bottom,
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) => StandIns.Keep(InterstitialAd.calls, "AdMob banner LoadAd " + adUnitId);

		public void Hide() => StandIns.Keep(InterstitialAd.calls, "AdMob banner Hide " + adUnitId);
	}

	public class InterstitialAd
	{
		// For the host: what was asked of AdMob, banners included.
		public static readonly List<string> calls = new List<string>();
		private readonly string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			StandIns.Keep(calls, "AdMob interstitial LoadAd " + adUnitId);
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show() => StandIns.Keep(calls, "AdMob interstitial Show " + adUnitId);
	}
}
