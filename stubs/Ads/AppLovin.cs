// Stand-in for the AppLovin plugin: an interstitial or a rewarded video is ready once preloaded,
// a show uses it up, and a rewarded video that closes sends HIDDENREWARDED to the listener object.
using UnityEngine;

public static class AppLovin
{
    static string listenerName;
    static bool initialized, interstitialReady, rewardedReady;

    public static void SetUnityAdListener(string gameObjectName) { listenerName = gameObjectName; }
    public static void SetSdkKey(string sdkKey) { Debug.Log("AppLovin sdk key " + sdkKey); }
    public static void InitializeSdk() { initialized = true; }

    public static void PreloadInterstitial() { interstitialReady = initialized; }
    public static bool HasPreloadedInterstitial() { return interstitialReady; }

    public static void ShowInterstitial()
    {
        if (!interstitialReady) return;
        interstitialReady = false;
        Debug.Log("AppLovin interstitial shown");
    }

    public static void LoadRewardedInterstitial() { rewardedReady = initialized; }
    public static bool IsIncentInterstitialReady() { return rewardedReady; }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady) return;
        rewardedReady = false;
        Debug.Log("AppLovin rewarded video shown");
        GameObject.Find(listenerName)?.SendMessage("OnAppLovinEventReceived", "HIDDENREWARDED");
    }

    internal static void Reset() { listenerName = null; initialized = interstitialReady = rewardedReady = false; }
}
