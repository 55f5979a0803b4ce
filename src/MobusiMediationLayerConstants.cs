/// <summary>
/// Holds the configuration the mediation layer reads: per-network app and zone ids, the MobusiAds
/// banner positions, Flurry event names, the JSON keys and type digits used to decode mediation
/// tables, the session preference key, and built-in JSON responses parsed when a server request
/// fails. Every member is either static or const.
/// </summary>
public class MobusiMediationLayerConstants
{	
	//APP ID DE MOBUSI PARA EL MEDIATION LAYER
	public static string APP_ID 								= "YOUR_MEDIATION_APP_ID";

	//APP ID DE LAS REDES
	public static string ANDROID_SDK_VUNGLE_APP_ID 				= "YOUR_ANDROID_VUNGLE_APP_ID";
	public static string ANDROID_SDK_ADCOLONY_APP_ID 			= "YOUR_ANDROID_ADCOLONY_APP_ID";
	/// <summary>
	/// AdColony.Configure receives both zone ids, and DoShowAds checks each zone's availability
	/// before showing from it.
	/// </summary>
	public static string ANDROID_SDK_ADCOLONY_VIDEO_ID 			= "YOUR_ANDROID_ADCOLONY_VIDEO_ZONE_ID";
	public static string ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID 	= "YOUR_ANDROID_ADCOLONY_INCENTIVIZED_ZONE_ID";
	public static string ANDROID_SDK_UNITYADS_APP_ID 			= "YOUR_ANDROID_UNITYADS_GAME_ID";
	
	//ZONE ID DE MOBUSIADS
	public static string ANDROID_SDK_MOBUSIADS_BANNER_ZONE_ID 			= "YOUR_ANDROID_MOBUSIADS_BANNER_ZONE_ID";
	/// <summary>
	/// Preloaded by RefreshMobusiAd and shown by the MobusiAds interstitial branch of DoShowAds.
	/// </summary>
	public static string ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID 	= "YOUR_ANDROID_MOBUSIADS_INTERSTITIAL_ZONE_ID";
	
	//ZONE ID DE ADMOB
	public static string ANDROID_SDK_ADMOB_BANNER 				= "YOUR_ANDROID_ADMOB_BANNER_UNIT_ID";
	public static string ANDROID_SDK_ADMOB_INTERSTITIAL			= "YOUR_ANDROID_ADMOB_INTERSTITIAL_UNIT_ID";

	//POSICION BANNER MOBUSIADS
	public const int MOBUSIADS_ANDROID_BANNER_POSITION 			= 5;
	public const int MOBUSIADS_IOS_BANNER_POSITION 				= 5;

	//---------------------------
	//APP ID DE LAS REDES
	public static string IOS_SDK_VUNGLE_APP_ID 					= "YOUR_IOS_VUNGLE_APP_ID";
	public static string IOS_SDK_ADCOLONY_APP_ID 				= "YOUR_IOS_ADCOLONY_APP_ID";
	public static string IOS_SDK_ADCOLONY_VIDEO_ID 				= "YOUR_IOS_ADCOLONY_VIDEO_ZONE_ID";
	public static string IOS_SDK_ADCOLONY_INCENTIVIZED_ID 		= "YOUR_IOS_ADCOLONY_INCENTIVIZED_ZONE_ID";
	public static string IOS_SDK_UNITYADS_APP_ID 				= "YOUR_IOS_UNITYADS_GAME_ID";
	
	//ZONE ID DE MOBUSIADS
	public static string IOS_SDK_MOBUSIADS_BANNER_ZONE_ID 		= "YOUR_IOS_MOBUSIADS_BANNER_ZONE_ID";
	public static string IOS_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID = "YOUR_IOS_MOBUSIADS_INTERSTITIAL_ZONE_ID";
	
	//ZONE ID DE ADMOB
	public static string IOS_SDK_ADMOB_BANNER 					= "YOUR_IOS_ADMOB_BANNER_UNIT_ID";
	public static string IOS_SDK_ADMOB_INTERSTITIAL				= "YOUR_IOS_ADMOB_INTERSTITIAL_UNIT_ID";
	//---------------------------

	//FLURRY CONSTANTES
	public const string INCENTIVIZED_ADCOLONY_WATCHED = "INCENTIVIZED_ADCOLONY_WATCHED";
	/// <summary>
	/// Event names sent through FlurryManager when a plain or rewarded video from the matching
	/// network finishes.
	/// </summary>
	public const string VIDEO_ADCOLONY_WATCHED = "VIDEO_ADCOLONY_WATCHED";
	public const string INCENTIVIZED_VUNGLE_WATCHED = "INCENTIVIZED_VUNGLE_WATCHED";
	public const string VIDEO_VUNGLE_WATCHED = "VIDEO_VUNGLE_WATCHED";
	public const string INCENTIVIZED_UNITYADS_WATCHED = "INCENTIVIZED_UNITYADS_WATCHED";
	public const string VIDEO_UNITYADS_WATCHED = "VIDEO_UNITYADS_WATCHED";

	//JSON CONSTANTES
	public const string JSON_AD_ADCOLONY = "adcolony";
	/// <summary>
	/// These are compared with lowercased JSON keys, so they must stay lowercase; the server may
	/// send any casing, such as "AdMob".
	/// </summary>
	public const string JSON_AD_ADMOB = "admob";
	public const string JSON_AD_MOBUSIADS = "mobusiads";
	public const string JSON_AD_UNITYADS = "unityads";
	public const string JSON_AD_VUNGLE = "vungle";
	/// <summary>
	/// Type digits are matched with Contains against the part of an ad value after its weight
	/// digit. In "32" the weight is 3, and the remaining "2" selects incentivized.
	/// </summary>
	public const string TYPE_BANNER = "0";
	public const string TYPE_INTERSTITIAL = "1";
	public const string TYPE_INCENTIVIZED = "2";
	public const string TYPE_VIDEO = "3";

	//FAKE
	public const int MEDIATION_FAKE_INTERSTITIAL = 0;
	/// <summary>
	/// Values for GetMediation's fake_type, each selecting the matching table below on a request
	/// error. For example, the incentivized table gives UnityAds weight 3, AdColony 4 and Vungle 3,
	/// so the cumulative totals are 3, 7 and 10. Sessions 1..3 try UnityAds, 4..7 AdColony and
	/// 8..10 Vungle.
	/// </summary>
	public const int MEDIATION_FAKE_BANNER = 1;
	public const int MEDIATION_FAKE_VIDEO_INCENT = 2;
	public const int MEDIATION_FAKE_VIDEO = 3;
	
	//SESSIONS
	public const string PREFS_SESSIONS = "PREFS_SESSIONS";

	//MEDIATION ID PARA TEST
	public static string MEDIATION_APP_ID_TEST 			= "YOUR_TEST_MEDIATION_APP_ID";
	public static string MEDIATION_ZONE_ID_TEST 			= "YOUR_TEST_MEDIATION_ZONE_ID";

	
	//FAKE----------
	
	//SDKS--------
	public const string MEDIATION_FAKE_SDKS = "{\"status\":\"ok\",\"data\":[\"UnityAds\",\"AdColony\",\"MobusiAds\",\"Vungle\",\"AdMob\"]}";

	//BANNER------
	public const string MEDIATION_FAKE_ADS_BANNER = "{\"status\":\"ok\",\"ads\":[{\"MobusiAds\":\"50\"},{\"AdMob\":\"50\"}]}";

	//INTERSTITIAL
	public const string MEDIATION_FAKE_ADS_INTERSTITIAL = "{\"status\":\"ok\",\"ads\":[{\"MobusiAds\":\"51\"},{\"AdMob\":\"51\"}]}";

	//INCENTIVIZED------
	public const string MEDIATION_FAKE_ADS_VIDEO_INCENT = "{\"status\":\"ok\",\"ads\":[{\"UnityAds\":\"32\"},{\"AdColony\":\"42\"},{\"Vungle\":\"32\"}]}";

	//VIDEO---------
	public const string MEDIATION_FAKE_ADS_VIDEO = "{\"status\":\"ok\",\"ads\":[{\"UnityAds\":\"33\"},{\"AdColony\":\"43\"},{\"Vungle\":\"33\"}]}";
}
