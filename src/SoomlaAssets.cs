using Soomla.Store;

/// <summary>
/// The store's assets: the lifetime good that removes the ads.
/// </summary>
public class SoomlaAssets
{
	public static LifetimeVG NO_ADS_LTVG = new LifetimeVG("No Ads", "No more ads", "no_ads");
}
