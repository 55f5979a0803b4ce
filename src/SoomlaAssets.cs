using Soomla.Store;

/// <summary>
/// The store's assets: the lifetime good that removes the ads.
/// </summary>
public class SoomlaAssets
{
	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";

	public static LifetimeVG NO_ADS_LTVG = new LifetimeVG("No Ads", "No more ads", NO_ADS_LIFETIME_PRODUCT_ID);
}
