/*
 * Drives the ad manager through whole scenes and checks what it prints, what it stores in
 * PlayerPrefs and how the stub networks' ready flags change. Each test feeds frames, button
 * presses and method calls to Do and asserts on the text Do returns. Tests that need a different
 * start call Engine.Reset first, since it clears every stub's static state, PlayerPrefs included.
 * They then change state such as RemoveAds or build an AdsManager by hand before the scene is
 * built or woken.
 */
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    static AdsManager Ads { get { return AdsManager.Instance; } }

    [Fact]
    public void AdsStartOnceForEachActiveNetwork()
    {
        // Output is joined with the text of the first 0.9 s of frames, so messages printed before
        // this run still count.
        var said = Output + Do("run 0.9");
        foreach (var start in new[] { "admob banner DefaultBanner shown", "AppLovin sdk key", "Heyzap started", "StartApp banner", "Unity Ads initialised" })
            Assert.Contains(start, said);
        // No admob interstitial by 0.9 s, but one within the next 0.2 s, pins its start-up delay
        // between 0.9 s and 1.1 s.
        Assert.DoesNotContain("admob interstitial", said);
        Assert.Contains("admob interstitial", Do("run 0.2"));
        // After start-up, AppLovin's interstitial and rewarded video and Heyzap's video are all
        // expected to be loaded.
        Assert.True(AppLovin.HasPreloadedInterstitial() && AppLovin.IsIncentInterstitialReady() && Heyzap.HZVideoAd.IsAvailable());
        // The new object is active, so AddComponent runs Awake at once. The result can only equal
        // null if that Awake destroyed the component or its object, and AdsManager.Instance stays
        // on the original object.
        var second = new GameObject("SecondAds").AddComponent<AdsManager>();
        Assert.True(second == null);
        Assert.Equal("AdsManager", Ads.name);
    }

    [Fact]
    public void RemoveAdsKeepsEveryNetworkFromStartingAndShowing()
    {
        Engine.Reset();
        // RemoveAds is stored after Reset, which empties PlayerPrefs, and before Build, so it is
        // already in place when the rebuilt scene wakes.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Scene.Build();
        var said = Do("run 4", "call AdsManager FncLevelComplete", "call AdsManager FncShowStartappBanner", "press Btn_Play",
            "call AdsManager FncShowAdmobApplovinHeyzappStartappUnity");
        // "error" is on the list too, so none of these calls may print an error either.
        foreach (var network in new[] { "admob", "AppLovin", "Heyzap", "StartApp", "Unity Ads", "error" })
            Assert.DoesNotContain(network, said);
    }

    [Fact]
    public void WithAdmobOffTheWaterfallsFallThroughToStartApp()
    {
        Engine.Reset();
        var ads = new GameObject("AdsManager");
        // The order matters: AddComponent only calls Awake on an active object, so the fields can
        // be set before SetActive(true) wakes the manager through Engine.Wake.
        ads.SetActive(false);
        var manager = ads.AddComponent<AdsManager>();
        manager.IsStartappActive = true;
        manager.ClsStartappAdsNetwork = new AdsManager.ClassStartapp { StartappId = "startapp-id" };
        ads.SetActive(true);
        // With StartApp switched on and given an id, FncLevelComplete after 0.1 s of frames must
        // reach StartApp's rewarded video.
        Assert.Contains("StartApp REWARDED_VIDEO shown", Do("run 0.1", "call AdsManager FncLevelComplete"));
    }

    [Fact]
    public void TheSplashGoesAfterItsLifeTimeAndMovesOnFromScene0()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("RemoveAds", 1);
        Scene.Build();
        // When active, LoadingImage prints LoadSceneAsync 1 within 0.1 s (see
        // SpinnersTurnAboutTheirAxis), and that also sets loadedLevel. With it off, only the
        // splash can change loadedLevel.
        GameObject.Find("LoadingImage").SetActive(false);
        // At 2.9 s the splash is still shown in scene 0, and 0.2 s later it has loaded level 1 and
        // gone. Its life time therefore ends between 2.9 s and 3.1 s.
        Do("run 2.9");
        Assert.True(Shown("Pnl_Splash") && Application.loadedLevel == 0);
        Assert.Contains("Application.LoadLevel 1", Do("run 0.2"));
        Assert.False(Shown("Pnl_Splash"));
        // Called again with loadedLevel now 1, the splash loads no level and is not shown after
        // 3.1 s.
        Assert.DoesNotContain("LoadLevel", Do("call AdsManager FncSplashScreen true", "run 3.1"));
        Assert.False(Shown("Pnl_Splash"));
    }

    [Fact]
    public void TheBannerShowsAtEachPositionAndHidesByItsName()
    {
        Do("run 4");
        // This is the expected printed position for each EnumBannerPositions value, indexed by
        // that value: value 0 prints 2, like value 2, and every other value i prints i.
        var positions = new[] { 2, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        for (int i = 0; i < positions.Length; i++)
        {
            Ads.ClsAdmobAdsNetwork.EnumBannerPosition = (AdsManager.ClassAdmob.EnumBannerPositions)i;
            // Odd values use a smart banner and even ones the 320x50 size. For example, value 3
            // must print "shown at 3, smart".
            Ads.ClsAdmobAdsNetwork.IsSmartBanner = i % 2 == 1;
            var size = i % 2 == 1 ? "smart" : "320x50";
            Assert.Contains("DefaultBanner shown at " + positions[i] + ", " + size, Do("call AdsManager FncShowAdmobBanner"));
            // Each banner is hidden again by the name DefaultBanner before the next position is
            // tried.
            Assert.Contains("admob banner DefaultBanner removed", Do("call AdsManager FncHideAdmobBanner"));
        }
    }

    [Fact]
    public void AClosedInterstitialLoadsTheNextSceneFromScene0AndReloads()
    {
        // As in the splash test, LoadingImage is turned off so that its LoadSceneAsync cannot set
        // loadedLevel.
        GameObject.Find("LoadingImage").SetActive(false);
        // The start-up interstitial comes between 0.9 s and 1.1 s. From scene 0 it has led to
        // LoadLevel 1 within the same 1.1 s.
        Assert.Contains("Application.LoadLevel 1", Do("run 1.1"));
        Assert.Equal(1, Application.loadedLevel);
        // Shown again from scene 1, the interstitial leaves loadedLevel at 1.
        Assert.Contains("admob interstitial", Do("call AdsManager FncShowAdmobInterstitial"));
        Assert.Equal(1, Application.loadedLevel);
        // Loading and then showing again prints another interstitial, so a shown one can be
        // reloaded.
        Assert.Contains("admob interstitial", Do("call AdsManager FncLoadAdmobInterstitial", "call AdsManager FncShowAdmobInterstitial"));
    }

    [Fact]
    public void NativeAdPresetsShowAndAreRemovedByName()
    {
        Do("run 4", "call NativeAdSmall NativeAdSmall", "call NativeAdLarge NativeAdLarge");
        var small = GameObject.Find("NativeAdSmall").GetComponent<AdmobNativeAdsHandle>();
        // The small preset is 280x80 at TOP_LEFT, which the show message below prints as position
        // 1.
        Assert.Equal((280f, 80f, admob.AdPosition.TOP_LEFT), (small.NativeAdSize.x, small.NativeAdSize.y, small.NativeAdPosition));
        Assert.Equal(Ads.ClsAdmobAdsNetwork.AdmobNativeBannerIdSmall, small.NativeAdBannerId);
        var said = Do("call AdsManager FncShowAdmobNativeAd NativeAdSmall", "call AdsManager FncShowAdmobNativeAd NativeAdLarge");
        Assert.Contains("native ad NativeAdSmall (YOUR_ADMOB_NATIVE_SMALL_UNIT_ID) shown at 1, 280x80", said);
        Assert.Contains("native ad NativeAdLarge (YOUR_ADMOB_NATIVE_LARGE_UNIT_ID) shown at 9, 320x320", said);
        Assert.Contains("NativeAdSmall removed", Do("call AdsManager FncDestroyAdmobNativeAd NativeAdSmall"));
        // A second destroy of an already removed native ad prints nothing at all.
        Assert.Equal("", Do("call AdsManager FncDestroyAdmobNativeAd NativeAdSmall"));
        Do("call NativeAdMedium NativeAdMedium");
        Assert.Contains("NativeAdMedium (YOUR_ADMOB_NATIVE_MEDIUM_UNIT_ID) shown at 7, 360x132", Do("call AdsManager FncShowAdmobNativeAd NativeAdMedium"));
    }

    [Fact]
    public void AppLovinShowsAndReloadsItsRewardedVideoWhenHidden()
    {
        Do("run 4");
        // After each show the network reports a fresh ad ready, which is how the reload on hide is
        // seen.
        Assert.Contains("AppLovin interstitial shown", Do("call AdsManager FncShowAppLovin"));
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncShowAppLovinRewardedVideo"));
        Assert.True(AppLovin.IsIncentInterstitialReady());
    }

    [Fact]
    public void ChartboostHeyzapStartAppAndUnityAdsShow()
    {
        Do("run 4");
        // Chartboost shows nothing until FncCacheChartboost has cached an interstitial.
        Assert.Equal("", Do("call AdsManager FncShowChartboost"));
        Assert.Contains("Chartboost interstitial shown", Do("call AdsManager FncCacheChartboost", "call AdsManager FncShowChartboost"));
        Assert.Contains("Heyzap video shown", Do("call AdsManager FncShowHeyzappAd"));
        // A second Heyzap call made straight away is expected to print nothing.
        Assert.Equal("", Do("call AdsManager FncShowHeyzappAd"));
        // The StartApp callbacks must come in exactly this order. Carriage returns are stripped
        // because Console.WriteLine ends lines with Environment.NewLine, which is \r\n on Windows.
        Assert.Equal("StartApp REWARDED_VIDEO shown\nAd Displayed\nRewarded Video Completed\nAd Hidden\nAd received\n",
            Do("call AdsManager FncShowStartApp").Replace("\r", ""));
        Assert.Contains("StartApp FULLPAGE shown", Do("call AdsManager FncShowStartappRewardedVideo"));
        // The start-up StartApp banner sits at BOTTOM; it is removed, then shown again as
        // AUTOMATIC at BOTTOM.
        Assert.Contains("StartApp banner at BOTTOM removed", Do("call AdsManager FncHideStartappBanner"));
        Assert.Contains("StartApp banner AUTOMATIC shown at BOTTOM", Do("call AdsManager FncShowStartappBanner"));
        Assert.Contains("Unity Ads shows rewardedVideo", Do("call AdsManager FncRewardedVideo"));
        // After the rewarded video, FncShowUnityAd is expected to print nothing.
        Assert.Equal("", Do("call AdsManager FncShowUnityAd"));
    }

    [Fact]
    public void WaterfallsShowTheFirstReadyNetworkAndFallThrough()
    {
        Do("run 4");
        // The same call gives Unity Ads first and AppLovin next, so the second call falls past
        // Unity Ads to the next ready network.
        Assert.Contains("Unity Ads shows video", Do("call AdsManager FncLevelComplete"));
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncLevelComplete"));
        // The later waterfalls are checked in this fixed order, each depending on what the calls
        // before it left ready.
        Assert.Contains("Heyzap video shown", Do("call AdsManager FncLevelPaused"));
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncLevelFailled"));
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncLevelQuit"));
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncBackPressAds"));
        Assert.Contains("AppLovin rewarded video shown", Do("call AdsManager FncRewardedVideo"));
        Assert.Contains("admob interstitial", Do("call AdsManager FncShowAdmobApplovinStartappUnity"));
        Assert.Contains("admob interstitial", Do("call AdsManager FncShowAdmobUnity"));
        Assert.Contains("AppLovin interstitial shown", Do("call AdsManager FncShowAppLovinStartapp"));
        Assert.Contains("AppLovin interstitial shown", Do("call AdsManager FncShowAdmobApplovinHeyzappStartappUnity"));
    }

    [Fact]
    public void AFacebookShareLogsInSharesAndRewardsOnlyOnSuccess()
    {
        int raised = 0;
        Do("run 4");
        // raised counts PostSucceeded events, so the reward can be tied to a successful post.
        FacebookIntegration.Instance.PostSucceeded += (sender, e) => raised++;
        var said = Do("press Btn_Facebook");
        Assert.Contains("Facebook login", said);
        // The share is printed as its contentURL, title, imageURL and description fields, so all
        // four must reach the share call.
        Assert.Contains("contentURL=https://example.com/target-shooting, title=Target Shooting, imageURL=https://example.com/icon.png, description=Shoot the bottles and targets.", said);
        // One successful share leaves 50 coins and exactly one PostSucceeded event.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("Coins"), raised));
        // With rateUsLink emptied, another press neither logs in, adds coins nor raises the event,
        // so the reward follows a successful post only.
        FacebookIntegration.Instance.rateUsLink = "";
        Assert.DoesNotContain("Facebook login", Do("press Btn_Facebook"));
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("Coins"), raised));
    }
}
