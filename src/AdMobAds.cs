using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobAds : MonoBehaviour
{
	//ADMOB BANNER AND INTERSTITIAL FOR THE MEDIATION LAYER

	public static AdMobAds instance = null;

	public bool ads_interstitial_available_AdMob;

	private BannerView bannerView;
	private InterstitialAd interstitial;

	/// <summary>
	/// The first instance is kept across scene loads with its object; any later copy destroys its own
	/// object.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	public void loadBanner(string id)
	{
		if (bannerView == null)
		{
			bannerView = new BannerView(id, AdSize.Banner, AdPosition.Bottom);
		}
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public void hideBanner()
	{
		if (bannerView != null)
		{
			bannerView.Hide();
		}
	}

	public void loadInterstitial(string id)
	{
		interstitial = new InterstitialAd(id);
		interstitial.OnAdLoaded += (sender, args) => ads_interstitial_available_AdMob = true;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void showInterstitial()
	{
		ads_interstitial_available_AdMob = false;
		interstitial.Show();
	}
}
