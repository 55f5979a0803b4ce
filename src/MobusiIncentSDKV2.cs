/*
 * Calls into an Android Java bridge class from Unity: each static method fetches the Unity
 * player's current activity, then posts the bridge call onto the Android UI thread with
 * runOnUiThread. The bridge call therefore runs later, not before the method returns.
 */
using UnityEngine;

public class MobusiIncentSDKV2 : MonoBehaviour {

	public static void OpenIncent()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jc = new AndroidJavaClass("com.mobusi.sdkincentmobusi.MobusiUnityIncentBridge");

        jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()
        {
            // urlOffer is read when the runnable runs, not when OpenIncent is called, so it uses
            // the last offer reply stored by SDKIncentMobusi and is null before OFFER_RECEIVED has
            // run.
            jc.CallStatic("OpenOffer", jo, SDKIncentMobusi.urlOffer);
        }));
    }

    public static void requestIncentWithid(string id)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jc = new AndroidJavaClass("com.mobusi.sdkincentmobusi.MobusiUnityIncentBridge");

        jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()
        {
            jc.CallStatic("GetOfferIncent", jo, "YOUR_API_KEY", id); // Valores de prueba
        }));
    }

    public static void reclaimRewards(string zoneID)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jc = new AndroidJavaClass("com.mobusi.sdkincentmobusi.MobusiUnityIncentBridge");

        jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()
        {
            jc.CallStatic("GetTokenIncent", jo, "YOUR_API_KEY", "YOUR_TOKEN"); // Valores de prueba
        }));
    }
}
