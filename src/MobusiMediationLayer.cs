/*
 * Mediates ad display across several ad networks for a Unity app, driven by JSON fetched from a
 * remote service. getSDKSAndInit posts the app id, parses the returned network names into
 * sdksTable, and InitSDKs configures each named SDK once. GetMediation advances a persisted
 * session counter that cycles 1 to 10 and fetches a zone's weighted ad table into adsTable. If
 * either request errors, a built-in JSON string from MobusiMediationLayerConstants is parsed
 * instead. Show requires both steps to have succeeded, picks a network by comparing the session
 * counter with running weight totals, and reports progress through the public delegate fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;


public class MobusiMediationLayer : MonoBehaviour
{		
	private const string TAG = "MobusiMediationLayer:";

	private const int RESPONSE_BANNER = 0;
	private const int RESPONSE_INTER = 1;
	private const int RESPONSE_VIDEO_INCENT = 2;
	private const int RESPONSE_VIDEO = 3;

	public delegate void MediationSDKInit(bool initialized);
	/// <summary>
	/// Raised at the end of InitSDKs with true; never raised when the SDK response is malformed or
	/// its list is empty.
	/// </summary>
	public MediationSDKInit OnMediationSDKInit;
	public delegate void MediationAdsInit(bool initialized, string zone_id);
	/// <summary>
	/// Raised only when a mediation response parses with a non-empty ads list, with the zone id
	/// last passed to GetMediation.
	/// </summary>
	public MediationAdsInit OnMediationAdsInit;
	public delegate void MediationAdsShow();
	/// <summary>
	/// Raised at the end of every Show call that passes the initialization checks, whether or not a
	/// network actually showed an ad.
	/// </summary>
	public MediationAdsShow OnMediationAdsShow;
	public delegate void MediationVideoShowed(bool finish);
	/// <summary>
	/// Carries rewarded outcomes: true after a finished Vungle, AdColony or Unity Ads incentivized
	/// video, false when a Unity Ads rewarded video is skipped or fails.
	/// </summary>
	public MediationVideoShowed OnMediationVideoShowed;

	/// <summary>
	/// Each entry should be a dictionary mapping a network name to a string whose first digit is a
	/// weight and whose remainder holds the type digit, e.g. {"AdMob":"51"}.
	/// </summary>
	private List<object> adsTable = new List<object>();
	private List<object> sdksTable = new List<object>();

	//MOBUSIADS-----------
	private string MOBUSI_MEDIATION_URL = "http://apps.mobusi.com/sdk/service.php";

	//GENERAL-----------
	private bool unityadsTesting = false;
	/// <summary>
	/// Makes InitSDKs one-shot, so later calls neither reconfigure SDKs nor subscribe the Vungle
	/// handlers a second time.
	/// </summary>
	private bool initializedSDKGang = false; 
	/// <summary>
	/// Cleared by each GetMediation call and set only once a non-empty ads table arrives, so Show
	/// refuses while a request is pending.
	/// </summary>
	private bool initializedMediation = false;
	private bool loggable = false;
	/// <summary>
	/// Position in the 1..10 cycle persisted under PREFS_SESSIONS; Show compares it with cumulative
	/// weights.
	/// </summary>
	private int sessions = 0;
	private string lastZoneID = string.Empty;

	//VUNGLE-----------
	private bool adsAvailableVungle = false;
	/// <summary>
	/// Set just before a Vungle ad plays, so the shared onAdEndedEvent handler can tell a rewarded
	/// video from a plain one.
	/// </summary>
	private bool adsIncentivizedVungle = false;

	//GOOGLE-----------
	private BannerView AdMobBannerView;
	private InterstitialAd AdMobInterstitial;

	public void getSDKSAndInit(string app_ID)
	{
		WWWForm form = new WWWForm();
		form.AddField("getConfig","1");
		form.AddField("appId",app_ID);
		WWW w = new WWW(MOBUSI_MEDIATION_URL,form);
		StartCoroutine(WaitForRequestGetSDKs(w));
	}
		
	IEnumerator WaitForRequestGetSDKs(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			ParseSDKJSON(www.text);
		}
		else
		{//FAKE
			// On a request error the built-in list naming all five networks is parsed, so SDK
			// setup still runs.
			ParseSDKJSON(MobusiMediationLayerConstants.MEDIATION_FAKE_SDKS);
		}
	}

	private void ParseSDKJSON(string jsonString)
	{
		DebugLog ("MobusiMediationLayer: " + jsonString);
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		object status;
		object data;
		// Requires status to be exactly the string "ok" and data to be a JSON array; any other
		// shape only logs.
		if (dict != null && dict.TryGetValue("status", out status) && "ok".Equals(status)
			&& dict.TryGetValue("data", out data) && data is List<object>)
		{
			sdksTable = (List<object>)data;
			// An empty list leaves the SDKs uninitialized and OnMediationSDKInit unraised.
			if(sdksTable.Count>0)
			{
				DebugLog ("MobusiMediationLayer: SDKs initialization OK");
				InitSDKs();
			}
			else
			{
				DebugLog ("MobusiMediationLayer: SDKs panel not configured");
			}
		}
		else
		{
			DebugLog ("MobusiMediationLayer: SDKs initialization failed");
		}
	}

	void InitSDKs()
	{
		if(!initializedSDKGang)
		{
			for(int i=0; i<sdksTable.Count; i++)
			{
				// Null items are skipped; names matching no case fall through the switch and are
				// still logged as initialized.
				if(sdksTable[i] == null)
				{
					continue;
				}
				// Lowercasing lets the server send names such as "UnityAds" and still match the
				// lowercase constants.
				switch(sdksTable[i].ToString().ToLower())
				{
					case MobusiMediationLayerConstants.JSON_AD_ADCOLONY:
						AdColony.OnVideoFinished = OnVideoFinished;
						AdColony.OnV4VCResult = OnV4VCResult;
						AdColony.OnAdAvailabilityChange = AdAvailabilityChangeDelegate;
						AdColony.Configure("version:1.0,store:google", MobusiMediationLayerConstants.ANDROID_SDK_ADCOLONY_APP_ID, new string[]{MobusiMediationLayerConstants.ANDROID_SDK_ADCOLONY_VIDEO_ID,MobusiMediationLayerConstants.ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID});
						break;

					case MobusiMediationLayerConstants.JSON_AD_VUNGLE:
						Vungle.init(MobusiMediationLayerConstants.ANDROID_SDK_VUNGLE_APP_ID, MobusiMediationLayerConstants.IOS_SDK_VUNGLE_APP_ID);
						// Vungle availability is learned only through this event, and DoShowAds
						// refuses Vungle until it has fired.
						Vungle.onCachedAdAvailableEvent += () => {
							adsAvailableVungle = true;
						};	
						Vungle.onAdEndedEvent += () => {
							if(adsIncentivizedVungle)
							{
								FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.INCENTIVIZED_VUNGLE_WATCHED);
								onVideoPlayed(true);
							}
							else
							{
								FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.VIDEO_VUNGLE_WATCHED);
							}
						};	
						break;

					case MobusiMediationLayerConstants.JSON_AD_UNITYADS:
						if (UnityEngine.Advertisements.Advertisement.isSupported)
						{
							UnityEngine.Advertisements.Advertisement.Initialize (MobusiMediationLayerConstants.ANDROID_SDK_UNITYADS_APP_ID, unityadsTesting);
						}
						break;

					case MobusiMediationLayerConstants.JSON_AD_ADMOB:
						// AdMob and MobusiAds start preloading an interstitial here; Show repeats
						// these calls after every attempt.
						RefreshAdMob();
						break;
						
					case MobusiMediationLayerConstants.JSON_AD_MOBUSIADS:
						RefreshMobusiAd();
						break;
				}
				
				DebugLog ("MobusiMediationLayer:SDK initialized " + sdksTable[i].ToString());
			}
			
			initializedSDKGang = true;			
			DebugLog("MobusiMediationLayer: SDK Gang init successfully");
		}
		
		if(OnMediationSDKInit!=null)
		{
			OnMediationSDKInit(initializedSDKGang);
		}
	}
	
	void RefreshAdMob()
	{	
		AdMobAds.instance.loadInterstitial(MobusiMediationLayerConstants.ANDROID_SDK_ADMOB_INTERSTITIAL);
	}

	void RefreshMobusiAd()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			MobusiAdSDK.LoadAd(MobusiMediationLayerConstants.ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID,0);
		}
	}

	public void GetMediation(string zoneId, int fake_type)
	{
		// Cleared first so that Show refuses until this zone's table has been parsed.
		initializedMediation = false;
		
		lastZoneID = zoneId;

		fakeType = fake_type;

		// A stored 10 resets to 0 and becomes 1, a stored 4 becomes 5, and a first run starts from
		// the default 0 and stores 1.
		sessions = PlayerPrefs.GetInt(MobusiMediationLayerConstants.PREFS_SESSIONS,0);
		if(sessions>=10)
		{
			sessions = 0;
		}
		sessions++;
		PlayerPrefs.SetInt(MobusiMediationLayerConstants.PREFS_SESSIONS,sessions);

		WWWForm form = new WWWForm();
		form.AddField("mkt","MED_");
		form.AddField("id_zone",zoneId);
		
		WWW w = new WWW(MOBUSI_MEDIATION_URL,form);
		StartCoroutine(WaitForRequestGetMediation(w));
	}
	
	//FAKE----
	private int fakeType;
	//-------

	IEnumerator WaitForRequestGetMediation(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			ParseMediationJSON(www.text);
		}
		else if(fakeType==MobusiMediationLayerConstants.MEDIATION_FAKE_BANNER)
		{
			// fake_type chooses the built-in table; a value matching none of the four constants
			// leaves mediation uninitialized.
			ParseMediationJSON(MobusiMediationLayerConstants.MEDIATION_FAKE_ADS_BANNER);
		}
		else if(fakeType==MobusiMediationLayerConstants.MEDIATION_FAKE_INTERSTITIAL)
		{
			ParseMediationJSON(MobusiMediationLayerConstants.MEDIATION_FAKE_ADS_INTERSTITIAL);
		}
		else if(fakeType==MobusiMediationLayerConstants.MEDIATION_FAKE_VIDEO_INCENT)
		{
			ParseMediationJSON(MobusiMediationLayerConstants.MEDIATION_FAKE_ADS_VIDEO_INCENT);
		}
		else if(fakeType==MobusiMediationLayerConstants.MEDIATION_FAKE_VIDEO)
		{
			ParseMediationJSON(MobusiMediationLayerConstants.MEDIATION_FAKE_ADS_VIDEO);
		}
	}
	
	private void ParseMediationJSON(string jsonString)
	{
		DebugLog ("MobusiMediationLayer: " + jsonString);

		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		object status;
		object ads;
		
		if (dict != null && dict.TryGetValue("status", out status) && "ok".Equals(status)
			&& dict.TryGetValue("ads", out ads) && ads is List<object>)
		{
			adsTable = (List<object>)ads;
						
			// An empty table keeps initializedMediation false, so Show keeps refusing.
			if(adsTable.Count>0)
			{
				initializedMediation = true;
				
				DebugLog ("MobusiMediationLayer: Mediation configuration OK");
				if(OnMediationAdsInit!=null)
				{
					OnMediationAdsInit(initializedMediation,lastZoneID);
				}
			}
			else
			{
				DebugLog ("MobusiMediationLayer: Mediation panel not configured");
			}
		}
		else
		{
			DebugLog ("MobusiMediationLayer: Mediation configuration failed");
		}
	}

	#region Public Methods-------------

	public void SetLoggable(bool loggable)
	{		
		this.loggable = loggable;
	}
	
	public bool IsLoggable()
	{		
		return loggable;
	}

	public bool IsInitialized()
	{
		return initializedSDKGang && initializedMediation;
	}

	public void DestroyBanners()
	{
		AdMobAds.instance.hideBanner();
		MobusiAdSDK.HideBanner(MobusiMediationLayerConstants.ANDROID_SDK_MOBUSIADS_BANNER_ZONE_ID);
	}

	public void Show()
	{
		if(!initializedSDKGang)
		{
			DebugLog("MobusiMediationLayer: you MUST call GetSDKS(app_id) method first");
			return;
		}
		if(!initializedMediation)
		{
			DebugLog("MobusiMediationLayer: you MUST call GetMediation(zone_id) method first");
			return;
		}

		// The running total includes each usable entry's weight, and an entry is tried only once
		// that total reaches the session counter. With weights 5 and 5, sessions 1..5 try the
		// first network, and sessions 6..10 pass over it and try the second at total 10.
		int totalPercent = 0;
		bool showed = false;
		// The second pass runs only if nothing was shown, and the total carries over; once the
		// first pass has summed to 10 or more, every entry meets the session check, so the
		// networks are retried in table order.
		for(int x=0; x<2;x++)
		{
			if(!showed)
			{//two times the same loop
				for(int i=0; i<adsTable.Count; i++)
				{
					if(!showed)
					{
						Dictionary<string, object> dict = adsTable[i] as Dictionary<string, object>;
						if(dict == null)
						{
							continue;
						}
						// One ad object may hold several network entries; break leaves only this
						// dictionary, and showed stops the outer loops.
						foreach (KeyValuePair<string, object> entry in dict)
						{ 
							// A value shorter than two characters has no type digit and is skipped
							// without adding weight.
							if(entry.Value != null && entry.Value.ToString().Length>=2)
							{
								DebugLog ("MobusiMediationLayer:SDK+Type " + entry.Key + " " + entry.Value);

								int sr;
								if(!int.TryParse(entry.Value.ToString().Substring(0,1), out sr))
								{
									DebugLog ("MobusiMediationLayer: Skypping " + entry.Key);
									continue;
								}
								// A weight of 0 counts as 10, so such an entry reaches every
								// session value from 1 to 10.
								if(sr==0)
									sr = 10;
								totalPercent = totalPercent + sr;
								DebugLog ("MobusiMediationLayer:Percent+Session " + totalPercent + " " + sessions);
								if(DoShowAds(totalPercent,entry.Key,entry.Value))
								{
									DebugLog ("MobusiMediationLayer:Ads showed " + entry.Key);
									showed = true;
									break;
								}
							}
							else
							{
								DebugLog ("MobusiMediationLayer: Skypping " + entry.Key);		
							}
						}
					}
				}
			}
		}

		RefreshAdMob();
		RefreshMobusiAd();

		if(OnMediationAdsShow!=null)
		{
			OnMediationAdsShow();
		}
	}

	bool DoShowAds(int percent, string key, object value)
	{
		// Drops the weight digit, e.g. "42" leaves "2" (incentivized) and "51" leaves "1"
		// (interstitial); the tests below use Contains on this remainder.
		string val = value.ToString().Substring(1,value.ToString().Length-1);

		// If the session counter exceeds the running total, false sends Show on to the next entry.
		if(sessions <= percent)
		{
			switch(key.ToLower())
			{
				case MobusiMediationLayerConstants.JSON_AD_ADCOLONY:					
					string zone_id_video = MobusiMediationLayerConstants.ANDROID_SDK_ADCOLONY_VIDEO_ID;
					string zone_id_incentivized = MobusiMediationLayerConstants.ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID;
					
					// Video is tested before incentivized, and each is shown only if its own
					// AdColony zone reports an available video.
					if(val.Contains(MobusiMediationLayerConstants.TYPE_VIDEO))
					{//VIDEO
						if(AdColony.IsVideoAvailable(zone_id_video))
						{
							AdColony.ShowVideoAd(zone_id_video);
							return true;
						}							
					}
					else if(val.Contains(MobusiMediationLayerConstants.TYPE_INCENTIVIZED))
					{//INCENTIVIZED
						if(AdColony.IsVideoAvailable(zone_id_incentivized))
						{
							AdColony.ShowV4VC(false, zone_id_incentivized);
							return true;
						}
					}		
					DebugLog ("MobusiMediationLayer: AdColony not available");
					break;

				case MobusiMediationLayerConstants.JSON_AD_ADMOB:
					if(val.Contains(MobusiMediationLayerConstants.TYPE_BANNER))
					{
						// AdMob and MobusiAds banners, and MobusiAds interstitials, count as shown
						// as soon as the call is made, with no availability check.
						AdMobAds.instance.loadBanner(MobusiMediationLayerConstants.ANDROID_SDK_ADMOB_BANNER);
						return true;
					}
					else if (val.Contains (MobusiMediationLayerConstants.TYPE_INTERSTITIAL))
					{
						if (AdMobAds.instance.ads_interstitial_available_AdMob)
						{
							AdMobAds.instance.showInterstitial();
							return true;
						}	
					}
					DebugLog ("MobusiMediationLayer: AdMob not available");
					break;	
					
				case MobusiMediationLayerConstants.JSON_AD_MOBUSIADS:
					if(val.Contains(MobusiMediationLayerConstants.TYPE_BANNER))
					{
						MobusiAdSDK.LoadAd(MobusiMediationLayerConstants.ANDROID_SDK_MOBUSIADS_BANNER_ZONE_ID, MobusiMediationLayerConstants.MOBUSIADS_ANDROID_BANNER_POSITION);
						return true;
					}
					else if (val.Contains (MobusiMediationLayerConstants.TYPE_INTERSTITIAL))
					{
						MobusiAdSDK.showMobusiAd(MobusiMediationLayerConstants.ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID);
						return true;
					}
					DebugLog ("MobusiMediationLayer: MobusiAds not available");
					break;

				case MobusiMediationLayerConstants.JSON_AD_UNITYADS:
					if(val.Contains(MobusiMediationLayerConstants.TYPE_VIDEO))
					{
						if (UnityEngine.Advertisements.Advertisement.IsReady ()) 
						{
							// Only a finished plain video is logged; skips and failures do not
							// raise OnMediationVideoShowed.
							UnityEngine.Advertisements.Advertisement.Show ("defaultZone", new UnityEngine.Advertisements.ShowOptions {
								resultCallback = result => {
								
									switch (result) 
									{
										case UnityEngine.Advertisements.ShowResult.Finished:
											FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.VIDEO_UNITYADS_WATCHED);
											break;
										case UnityEngine.Advertisements.ShowResult.Skipped:
											break;
										case UnityEngine.Advertisements.ShowResult.Failed:
											break;			
									}
								}
							});
							return true;
						}
					}
					else if(val.Contains(MobusiMediationLayerConstants.TYPE_INCENTIVIZED))
					{
						if (UnityEngine.Advertisements.Advertisement.IsReady ()) 
						{
							UnityEngine.Advertisements.Advertisement.Show ("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions {
								resultCallback = result => {
									switch (result) 
									{
										case UnityEngine.Advertisements.ShowResult.Finished:
											onVideoPlayed(true);
											FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.INCENTIVIZED_UNITYADS_WATCHED);
											break;
										case UnityEngine.Advertisements.ShowResult.Skipped:
											onVideoPlayed(false);
											break;
										case UnityEngine.Advertisements.ShowResult.Failed:
											onVideoPlayed(false);
											break;			
									}
								}
							});
							return true;
						}
					}
					DebugLog ("MobusiMediationLayer: UnityAds not available");
					break;

				case MobusiMediationLayerConstants.JSON_AD_VUNGLE:
					// Requires that a Vungle ad has been cached, as flagged by the handler
					// subscribed in InitSDKs.
					if(adsAvailableVungle)
					{
						if(val.Contains(MobusiMediationLayerConstants.TYPE_VIDEO))
						{//VIDEO
							adsIncentivizedVungle = false;
							Vungle.playAd(false, string.Empty, 6);
							return true;											
						}
						else if(val.Contains(MobusiMediationLayerConstants.TYPE_INCENTIVIZED))
						{//INCENTIVIZED
							adsIncentivizedVungle = true;
							Vungle.playAdIncentivized(true,string.Empty, 6);
							return true;							
						}	
					}
					DebugLog ("MobusiMediationLayer: Vungle not available");
					break;
			}
		}
			
		return false;
	}

	#endregion----------
	
	/// <summary>
	/// Logging stays silent unless SetLoggable(true) has been called.
	/// </summary>
	void DebugLog(string message)
	{
		if (loggable)
		{
			Debug.Log("MobusiMediationLayer: " + message);
		}
	}

	#region Events

	void OnVideoFinished(bool ad_was_shown) {	
		FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.VIDEO_ADCOLONY_WATCHED);
	}

	/// <summary>
	/// Only a successful AdColony reward is reported; an unsuccessful one raises no callback.
	/// </summary>
	void OnV4VCResult(bool success, string name, int amount) {
		if (success)
		{
			FlurryManager.SendFlurryEventUnity(MobusiMediationLayerConstants.INCENTIVIZED_ADCOLONY_WATCHED);
			onVideoPlayed(true);
		}
	}

	void AdAvailabilityChangeDelegate(bool available, string zone_id) {
	}

	/// <summary>
	/// Shared path for rewarded results from all three video networks; does nothing when no
	/// listener is attached.
	/// </summary>
	void onVideoPlayed(bool finished)
	{
		if(OnMediationVideoShowed!=null)
		{
			OnMediationVideoShowed(finished);
		}
	}
	#endregion Events

}
