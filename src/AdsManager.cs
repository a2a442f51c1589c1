/*
 * A scene-persistent singleton that starts the enabled ad networks, shows banner, interstitial,
 * native and rewarded ads, and runs a splash-screen countdown. Awake keeps the first instance,
 * arms the splash timer, finds the splash panel and initializes each network whose Is*Active flag
 * is set. Initialization is skipped entirely while the PlayerPrefs key "RemoveAds" is nonzero.
 * Start hooks up the Admob, StartApp and AppLovin callbacks, and Update ticks the countdown that
 * hides the splash and leaves scene 0. Game code calls the public Fnc* methods, and most of them
 * show the first ready network from a fixed list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

public class AdsManager : MonoBehaviour
{
    private static AdsManager _instance;
    /// <summary>
    /// Falls back to FindObjectOfType when accessed before any Awake has run; it assumes an
    /// AdsManager exists in the loaded scene.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }


    /// <summary>
    /// These flags are read only during startup, in AwakeInitializeAds and the Start banner check;
    /// the public show methods call their networks without consulting them.
    /// </summary>
    public bool IsAdmobActive;
    public bool IsApplovinActive;
    public bool IsChartboostActive;
    public bool IsHeyzapActive;
    public bool IsStartappActive;
    public bool IsUnityAdsActive;
    /// <summary>
    /// Seconds the splash stays up; it also times the first Admob interstitial at
    /// SplashScreenLifeTime - 2, so the default of 3 schedules it 1 second in.
    /// </summary>
    public float SplashScreenLifeTime = 3;




    public ClassAdmob ClsAdmobAdsNetwork;
    public ClassAppLovin ClsAppLovinNetwork;
    public ClassChartboost ClsChartboostAdsNetwork;
    public ClassHeyzap ClsHeyzapAdsNetwork;
    public ClassStartapp ClsStartappAdsNetwork;
    public ClassUnityAds ClsUnityAdsNetwork;




    /// <summary>
    /// Serializable, so the Inspector edits these settings in place on the manager.
    /// </summary>
    [System.Serializable]
    public class ClassAdmob
    {
        public bool IsTestMode = true;
        [Header("---BannerAd Settings---")]
        public bool ShowBannerFromStart = true;
        public string AdmobBannerId;
        public string AdmobInterstitialId;
        /// <summary>
        /// Mapped to an admob.AdPosition in FncShowAdmobBanner; None is shown at TOP_CENTER.
        /// </summary>
        public EnumBannerPositions EnumBannerPosition;
        public Vector2 CustomBannerPosition;
        public bool IsSmartBanner;
        public int MarginY;
        public string BannerInstanceName = "DefaultBanner";
        [Header("---Admob Native Ads---")]
        public string AdmobNativeBannerIdSmall = "YOUR_ADMOB_NATIVE_SMALL_UNIT_ID";
        public string AdmobNativeBannerIdMedium = "YOUR_ADMOB_NATIVE_MEDIUM_UNIT_ID";
        public string AdmobNativeBannerIdLarge = "YOUR_ADMOB_NATIVE_LARGE_UNIT_ID";

        public enum EnumBannerPositions
        {
            None,
            TopLeft, TopCenter, TopRight,
            MidLeft, MidCenter, MidRight,
            BottomLeft, BottomCenter, BottomRight
        }
    }

    [System.Serializable]
    public class ClassAppLovin
    {
        public bool IsTestMode = true;
        public string ApplovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";
    }

    [System.Serializable]
    public class ClassChartboost
    {
        public bool IsTestMode = true;
        public string ChartboostAppId;
        public string ChartboostSignatureId;
    }

    [System.Serializable]
    public class ClassHeyzap
    {
        public bool IsTestMode = true;
        public string HeyzapId;
    }

    [System.Serializable]
    public class ClassStartapp
    {
        public bool IsTestMode = true;
        public string StartappId;
        public StartAppWrapper.BannerType EnumBannerType;
        /// <summary>
        /// Used by both addBanner and removeBanner, so hiding targets the same slot that showing
        /// filled.
        /// </summary>
        public StartAppWrapper.BannerPosition EnumBannerPosition;
        [Header("---BannerAd Settings---")]
        public bool ShowBannerFromStart = true;
    }

    [System.Serializable]
    public class ClassUnityAds
    {
        public bool IsTestMode = true;
        public string UnityAdId;
    }

    /// <summary>
    /// Created in Start and passed to the StartApp loadAd calls.
    /// </summary>
    StartApp.StartAppWrapper.AdEventListener adEventListener;
    StartApp.StartAppWrapper.VideoListener videoListener;

    GameObject pnlSplash;
    float timerSplashScreen = 0;
    /// <summary>
    /// Unity Ads placement used only by FncShowAdmobUnity and FncRewardedVideo; other Unity Ads
    /// shows use the default placement.
    /// </summary>
    string zoneId = "rewardedVideo";

    admob.Admob admobAd;
    /// <summary>
    /// Scratch copy of a handle's settings, filled by SetNativeAd and read right after in
    /// FncShowAdmobNativeAd; the values remain from the last successful call.
    /// </summary>
    admob.AdSize admobNativeAdSize;
    int admobNativeAdPos;
    int admobNativeAdMarginY;
    string admobNativeAdBannerId;
    string admobNativeAdInstanceName = "DefaultNativeBanner";

    /// <summary>
    /// Only the first instance runs the setup; a later duplicate destroys its own GameObject and
    /// returns early, so the networks are not initialized twice.
    /// </summary>
    void Awake()
    {
        //if no instance is present, use this for the main instance
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this); //optional if you need to preserve this between scenes
            print("Has Instance");
        }
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
            print("No Instance");
            return;
        }

        // The timer is armed and the splash panel is found before any ad setup begins.
        AwakeGameSettings();
        AwakeGetGameObjects();
        AwakeInitializeAds();
    }


    void Start()
    {
        // admob.Admob.Instance() is the plugin-wide object, so these handlers receive events for
        // every Admob banner, interstitial and native ad.
        admob.Admob.Instance().bannerEventHandler += OnBannerEvent;
        admob.Admob.Instance().interstitialEventHandler += OnInterstitialEvent;
        admob.Admob.Instance().nativeBannerEventHandler += OnNativeBannerEvent;

        adEventListener = new AdEventListenerImplementation();
        videoListener = new VideoListenerImplementation();

        StartAppWrapper.setVideoListener(videoListener);
        // Registers this GameObject's name as the receiver of AppLovin callbacks.
        AppLovin.SetUnityAdListener(gameObject.name);

        if (IsAdmobActive)
        {
            // AwakeInitializeAds makes the same banner request, and both requests use
            // BannerInstanceName.
            if (ClsAdmobAdsNetwork.ShowBannerFromStart)
                FncShowAdmobBanner();
        }

    }

    void Update()
    {
        CustomTimer();
    }

    void AwakeGameSettings()
    {
        // Resets time scale and keeps the screen awake, then arms the splash countdown from
        // SplashScreenLifeTime.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        timerSplashScreen = SplashScreenLifeTime;
    }

    void AwakeInitializeAds()
    {
        // admobAd is assigned only inside this branch, and the load and show methods that use it
        // check RemoveAds first.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            admobAd = admob.Admob.Instance();
            if (IsAdmobActive)
            {
                InitAdmob(ClsAdmobAdsNetwork.AdmobBannerId, ClsAdmobAdsNetwork.AdmobInterstitialId);
                if (ClsAdmobAdsNetwork.ShowBannerFromStart)
                    FncShowAdmobBanner();
                FncLoadAdmobInterstitial();
                // If the interstitial has not finished loading by then, FncShowAdmobInterstitial
                // shows nothing. If it is shown and then closed while still in scene 0,
                // OnInterstitialEvent advances the scene before the splash timer runs out.
                Invoke("FncShowAdmobInterstitial", (SplashScreenLifeTime - 2));
            }
            if (IsApplovinActive)
            {
                InitAppLovin(ClsAppLovinNetwork.ApplovinSdkKey);
                FncLoadAppLovin();
                FncLoadAppLovinRewardedVideo();
            }
            if (IsChartboostActive)
            {
            }
            if (IsHeyzapActive)
            {
                InitHeyzappAd(ClsHeyzapAdsNetwork.HeyzapId);
            }
            if (IsStartappActive)
            {
                InitStartApp(ClsStartappAdsNetwork.StartappId);
                if (ClsStartappAdsNetwork.ShowBannerFromStart)
                    FncShowStartappBanner();
            }
            if (IsUnityAdsActive)
            {
                InitUnityAd(ClsUnityAdsNetwork.UnityAdId, ClsUnityAdsNetwork.IsTestMode);
            }
        }
    }

    void AwakeGetGameObjects()
    {
        // GameObject.Find returns only active objects, so Pnl_Splash must be active at Awake;
        // GoToNextScene and FncSplashScreen use the panel without a null check.
        pnlSplash = GameObject.Find("Pnl_Splash");
    }



    /// <summary>
    /// Advances only from build index 0 to 1; in any other scene it just hides the panel.
    /// </summary>
    void GoToNextScene()
    {
        pnlSplash.SetActive(false);
        if (Application.loadedLevel == 0)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    /// <summary>
    /// Counts down only while the timer is positive and clamps it to 0 when it crosses zero, so
    /// GoToNextScene fires once per arming. For example, 3 seconds at 60 fps fires on about frame
    /// 180.
    /// </summary>
    void CustomTimer()
    {
        if (timerSplashScreen > 0)
        {
            timerSplashScreen -= Time.deltaTime;
            if (timerSplashScreen <= 0)
            {
                timerSplashScreen = 0;
                GoToNextScene();
            }
        }
    }








    /// <summary>
    /// Creates the Admob banner and interstitial units, starts an interstitial load, then applies
    /// the test-mode flag.
    /// </summary>
    void InitAdmob(string bannerId, string interstitialId)
    {

        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            admobAd.initAdmob(bannerId, interstitialId);
            admobAd.loadInterstitial();
            admobAd.setTesting(ClsAdmobAdsNetwork.IsTestMode);
        }
    }

    /// <summary>
    /// Translates the Inspector enum into an Admob anchor; margin, smart-banner choice and instance
    /// name come from the same settings object.
    /// </summary>
    public void FncShowAdmobBanner()
    {
        switch (ClsAdmobAdsNetwork.EnumBannerPosition)
        {
            case ClassAdmob.EnumBannerPositions.None:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.TOP_CENTER, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.TopLeft:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.TOP_LEFT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.TopCenter:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.TOP_CENTER, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.TopRight:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.TOP_RIGHT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.MidLeft:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.MIDDLE_LEFT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.MidCenter:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.MIDDLE_CENTER, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.MidRight:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.MIDDLE_RIGHT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.BottomLeft:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.BOTTOM_LEFT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.BottomCenter:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.BOTTOM_CENTER, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
            case ClassAdmob.EnumBannerPositions.BottomRight:
                ShowAdmobBannerAtPosition(ClsAdmobAdsNetwork.IsSmartBanner, admob.AdPosition.BOTTOM_RIGHT, ClsAdmobAdsNetwork.MarginY, ClsAdmobAdsNetwork.BannerInstanceName);
                break;
        }
    }

    /// <summary>
    /// The instance name identifies the banner to the plugin, and FncHideAdmobBanner removes it by
    /// that same name.
    /// </summary>
    void ShowAdmobBannerAtPosition(bool isSmartBanner, int adPos, int marginY, string bannerInstanceName = "DefaultBanner")
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (isSmartBanner)
                admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, adPos, marginY, bannerInstanceName);
            else
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, adPos, marginY, bannerInstanceName);
        }
    }

    public void FncHideAdmobBanner()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            admob.Admob.Instance().removeBanner(ClsAdmobAdsNetwork.BannerInstanceName);
    }

    public void FncLoadAdmobInterstitial()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            admobAd.loadInterstitial();
    }

    public void FncShowAdmobInterstitial()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
        }
    }

    /// <summary>
    /// Meant for a UI Button OnClick that passes the button itself; btn must not be null. Nothing
    /// is shown when the button has no AdmobNativeAdsHandle.
    /// </summary>
    public void FncShowAdmobNativeAd(Button btn)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (SetNativeAd(btn.GetComponent<AdmobNativeAdsHandle>()))
                admob.Admob.Instance().showNativeBannerRelative(admobNativeAdSize, admobNativeAdPos, admobNativeAdMarginY, admobNativeAdBannerId, admobNativeAdInstanceName);
        }
    }

    /// <summary>
    /// Not gated by RemoveAds; the name must match the handle's NativeAdInstanceName, such as
    /// "NativeAdSmall".
    /// </summary>
    public void FncDestroyAdmobNativeAd(string admobNativeInstanceName)
    {
        admob.Admob.Instance().removeNativeBanner(admobNativeInstanceName);
    }



    /// <summary>
    /// Unity's bool conversion treats a missing or destroyed component as false. The float size is
    /// truncated to int, so (280.9, 80) becomes 280x80.
    /// </summary>
    bool SetNativeAd(AdmobNativeAdsHandle admobNativeAdsHandleScipt)
    {
        if (admobNativeAdsHandleScipt)
        {
            admobNativeAdSize = new admob.AdSize((int)admobNativeAdsHandleScipt.NativeAdSize.x, (int)admobNativeAdsHandleScipt.NativeAdSize.y);
            admobNativeAdPos = admobNativeAdsHandleScipt.NativeAdPosition;
            admobNativeAdMarginY = admobNativeAdsHandleScipt.NativeAdMarginY;
            admobNativeAdBannerId = admobNativeAdsHandleScipt.NativeAdBannerId;
            admobNativeAdInstanceName = admobNativeAdsHandleScipt.NativeAdInstanceName;
            return true;
        }
        return false;
    }

    private void OnNativeBannerEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);
    }










    /// <summary>
    /// The SDK key is set before InitializeSdk.
    /// </summary>
    void InitAppLovin(string sdk_key)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            AppLovin.SetSdkKey(sdk_key);
            AppLovin.InitializeSdk();
        }
    }

    public void FncLoadAppLovin()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            AppLovin.PreloadInterstitial();
    }

    /// <summary>
    /// Does nothing when no interstitial is preloaded; after showing one, it preloads the next so a
    /// later call finds one ready.
    /// </summary>
    public void FncShowAppLovin()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();

            }
        }

    }

    public void FncLoadAppLovinRewardedVideo()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            AppLovin.LoadRewardedInterstitial();
    }

    /// <summary>
    /// No reload happens here; the next rewarded video is loaded when OnAppLovinEventReceived sees
    /// HIDDENREWARDED.
    /// </summary>
    public void FncShowAppLovinRewardedVideo()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
        }
    }







    /// <summary>
    /// Calls ChartboostExample directly, with no RemoveAds or IsChartboostActive check.
    /// </summary>
    public void FncCacheChartboost()
    {
        ChartboostExample.cachechart();
    }

    public void FncShowChartboost()
    {
        ChartboostExample.showchart();
    }







    /// <summary>
    /// Starts Heyzap with FLAG_NO_OPTIONS and prefetches a video; FncShowHeyzappAd shows it only
    /// once IsAvailable reports true.
    /// </summary>
    void InitHeyzappAd(string _heyzappid)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            HeyzapAds.Start(_heyzappid, HeyzapAds.FLAG_NO_OPTIONS);
            HZVideoAd.Fetch();
        }
    }

    public void FncShowHeyzappAd()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
        }

    }







    /// <summary>
    /// applicationId must be set before init; a rewarded video is then preloaded.
    /// </summary>
    void InitStartApp(string startappId)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            StartApp.StartAppWrapper.applicationId = startappId;
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO, adEventListener);
        }
    }

    /// <summary>
    /// showAd takes no mode, so what appears next depends on the last loadAd. This method queues a
    /// full-page ad, while FncShowStartappRewardedVideo queues a rewarded video; neither checks
    /// readiness before showing.
    /// </summary>
    public void FncShowStartApp()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            StartAppWrapper.AdDisplayListener listener = new AdDisplayListenerImplementation();
            StartApp.StartAppWrapper.showAd(listener);
            StartApp.StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE, adEventListener);
        }
    }

    public void FncShowStartappRewardedVideo()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            StartApp.StartAppWrapper.AdDisplayListener listener = new AdDisplayListenerImplementation();
            StartApp.StartAppWrapper.showAd(listener);
            StartApp.StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO, adEventListener);
        }
    }

    public void FncShowStartappBanner()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            StartApp.StartAppWrapper.addBanner(ClsStartappAdsNetwork.EnumBannerType, ClsStartappAdsNetwork.EnumBannerPosition);
    }

    public void FncHideStartappBanner()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            StartApp.StartAppWrapper.removeBanner(ClsStartappAdsNetwork.EnumBannerPosition);
    }









    void InitUnityAd(string _unityid)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (!Advertisement.isInitialized)
                Advertisement.Initialize(_unityid);
        }
    }

    /// <summary>
    /// Skips Initialize when Unity Ads is already initialized; this is the overload
    /// AwakeInitializeAds calls with the test-mode flag.
    /// </summary>
    void InitUnityAd(string _unityid, bool isTestModeOn)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (!Advertisement.isInitialized)
                Advertisement.Initialize(_unityid, isTestModeOn);
        }
    }

    /// <summary>
    /// Shows the default placement with no result callback.
    /// </summary>
    public void FncShowUnityAd()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }

    /// <summary>
    /// Order: Unity Ads, AppLovin rewarded, Admob interstitial, then StartApp rewarded with no
    /// readiness check. For example, if Unity is not ready and AppLovin is, only AppLovin shows.
    /// </summary>
    public void FncLevelComplete()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
                FncShowUnityAd();
            else if (AppLovin.IsIncentInterstitialReady())
            {
                Debug.Log("hjk");
                FncShowAppLovinRewardedVideo();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
                FncShowStartappRewardedVideo();
        }
    }

    /// <summary>
    /// Shows an AppLovin rewarded video when one is ready, and otherwise nothing.
    /// </summary>
    public void FncLevelQuit()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                FncShowAppLovinRewardedVideo();
            }
        }
    }

    /// <summary>
    /// Order: Unity Ads, Heyzap, AppLovin rewarded, Admob interstitial, then StartApp rewarded.
    /// </summary>
    public void FncLevelPaused()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
                FncShowUnityAd();
            else if (HZVideoAd.IsAvailable())
                HZVideoAd.Show();
            else if (AppLovin.IsIncentInterstitialReady())
            {
                Debug.Log("hjk");
                FncShowAppLovinRewardedVideo();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
                FncShowStartappRewardedVideo();
        }
    }

    /// <summary>
    /// Same list as FncLevelPaused, except Heyzap is tried before Unity Ads.
    /// </summary>
    public void FncLevelFailled()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (HZVideoAd.IsAvailable())
                HZVideoAd.Show();
            else if (Advertisement.IsReady())
                FncShowUnityAd();
            else if (AppLovin.IsIncentInterstitialReady())
            {
                Debug.Log("hjk");
                FncShowAppLovinRewardedVideo();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
                FncShowStartappRewardedVideo();

        }
    }

    /// <summary>
    /// Has no RemoveAds check of its own, but both methods it calls check it.
    /// </summary>
    public void FncBackPressAds()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            Debug.Log("hjk");
            FncShowAppLovinRewardedVideo();
        }
        else
            FncShowStartappRewardedVideo();
    }

    /// <summary>
    /// Order: Unity Ads, Heyzap, AppLovin interstitial, Admob interstitial, then StartApp
    /// full-page.
    /// </summary>
    public void FncShowAdmobApplovinHeyzappStartappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                FncShowUnityAd();
            }
            else if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else if (AppLovin.HasPreloadedInterstitial())
            {
                FncShowAppLovin();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
            {
                FncShowStartApp();
            }
        }
    }

    /// <summary>
    /// Order: Unity Ads, Admob interstitial, then AppLovin rewarded; StartApp is not called.
    /// </summary>
    public void FncShowAdmobApplovinStartappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                FncShowUnityAd();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
            {
                FncShowAppLovinRewardedVideo();
            }
        }
    }

    /// <summary>
    /// Order: Unity Ads, Admob interstitial, then AppLovin rewarded.
    /// </summary>
    public void FncShowAdmobApplovinUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                FncShowUnityAd();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
                FncShowAppLovinRewardedVideo();
        }
    }

    /// <summary>
    /// Heyzap first; otherwise the Admob interstitial, if one is ready.
    /// </summary>
    public void FncShowAmobHeyzapp()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else
                FncShowAdmobInterstitial();
        }
    }

    /// <summary>
    /// Heyzap first; otherwise FncShowAdmobUnity tries the Unity rewarded placement, then Admob.
    /// </summary>
    public void FncShowAdmobHeyzappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else
                FncShowAdmobUnity();
        }
    }

    /// <summary>
    /// Order: Heyzap, Admob interstitial, then StartApp rewarded.
    /// </summary>
    public void FncShowAdmobHeyzappStartapp()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else if (admobAd.isInterstitialReady())
            {
                admobAd.showInterstitial();
            }
            else
                FncShowStartappRewardedVideo();
        }
    }

    /// <summary>
    /// Uses the zoneId placement with FncHandleShowResult as the callback; falls back to the Admob
    /// interstitial.
    /// </summary>
    public void FncShowAdmobUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show(zoneId, new ShowOptions()
                {
                    resultCallback = FncHandleShowResult
                });
            }
            else
                FncShowAdmobInterstitial();
        }
    }

    /// <summary>
    /// Order: Unity Ads, Heyzap, then AppLovin rewarded.
    /// </summary>
    public void FncShowApplovinHeyzappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                FncShowUnityAd();
            }
            else if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else
                FncShowAppLovinRewardedVideo();
        }
    }

    /// <summary>
    /// Preloads the next AppLovin interstitial after showing one; otherwise falls back to StartApp
    /// rewarded.
    /// </summary>
    public void FncShowAppLovinStartapp()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();

            }
            else
            {
                FncShowStartappRewardedVideo();
            }
        }
    }

    /// <summary>
    /// Order: Unity Ads, Heyzap, then StartApp rewarded.
    /// </summary>
    public void FncShowHeyzappStartappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                FncShowUnityAd();
            }
            else if (HZVideoAd.IsAvailable())
            {
                FncShowHeyzappAd();
            }
            else
            {
                FncShowStartappRewardedVideo();
            }
        }
    }

    /// <summary>
    /// Unity default placement first; otherwise Heyzap, if available.
    /// </summary>
    public void FncShowHeyzappUnity()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
                FncShowHeyzappAd();
        }
    }

    /// <summary>
    /// Has no RemoveAds check of its own. The Unity branch calls Advertisement.Show directly, while
    /// the AppLovin branch goes through FncShowAppLovinRewardedVideo, which does check. When
    /// neither is ready, nothing is shown.
    /// </summary>
    public void FncRewardedVideo()
    {
        Debug.Log("hjk");
        if (Advertisement.IsReady())
        {
            Advertisement.Show(zoneId, new ShowOptions()
            {
                resultCallback = FncHandleShowResult
            });
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            Debug.Log("hjk");
            FncShowAppLovinRewardedVideo();

        }
        else
        {

        }
    }

    /// <summary>
    /// Unity Ads calls this when a show started by FncShowAdmobUnity or FncRewardedVideo ends,
    /// reporting finished, skipped or failed.
    /// </summary>
    void FncHandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Closing an interstitial while still in scene 0 jumps to scene 1 without waiting for the
    /// splash timer; a new interstitial is then requested either way.
    /// </summary>
    private void OnInterstitialEvent(string eventName, string msg)
    {
        if (eventName == admob.AdmobEvent.onAdClosed)
        {
            if (Application.loadedLevel == 0)
            {
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            admobAd.loadInterstitial();
        }
    }

    /// <summary>
    /// A reward event is split on '|'. For example, "REWARDAPPROVEDINFO|10|USD" gives
    /// split[1]="10", parsed to 10.0, and split[2]="USD"; fewer than three parts makes the indexing
    /// throw.
    /// </summary>
    private void OnAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            char[] delimiter = new char[] { '|' };
            string[] split = ev.Split(delimiter);
            double revenueReceived = double.Parse(split[1]);    // Revenue received from reward video.
            string revenueCurrency = split[2];                  // Revenue currency received from reward video.
        }
        else if (ev.Contains("LOADEDREWARDED") || ev.Contains("LOADREWARDEDFAILED"))
        {

        }
        else if (ev.Contains("HIDDENREWARDED"))//video closed then we should reload
        {
            FncLoadAppLovinRewardedVideo();
        }
    }

    private void OnBannerEvent(string eventName, string msg)
    {

    }

    private void OnRewardedVideoEvent(string eventName, string msg)
    {


    }

    /// <summary>
    /// Re-arms the countdown whether showing or hiding, so GoToNextScene runs again
    /// SplashScreenLifeTime seconds later.
    /// </summary>
    public void FncSplashScreen(bool isOn)
    {
        pnlSplash.SetActive(isOn);
        timerSplashScreen = SplashScreenLifeTime;

    }




    /// <summary>
    /// StartApp load callbacks that only log; an instance is passed to each loadAd.
    /// </summary>
    public class AdEventListenerImplementation : StartAppWrapper.AdEventListener
    {

        StartAppWrapper.AdDisplayListener adDisplayListener = new AdDisplayListenerImplementation();

        public void FncOnReceiveAd()
        {
            Debug.Log("Ad received");
        }

        public void FncOnFailedToReceiveAd()
        {
            Debug.Log("Ad failed to receive");
        }
    }

    /// <summary>
    /// Display callbacks that only log; a new instance is created for each StartApp show.
    /// </summary>
    public class AdDisplayListenerImplementation : StartAppWrapper.AdDisplayListener
    {
        public void FncAdHidden()
        {
            Debug.Log("Ad Hidden");
        }

        public void FncAdDisplayed()
        {
            Debug.Log("Ad Displayed");
        }

        public void FncAdClicked()
        {
            Debug.Log("Ad Clicked");
        }
    }

    /// <summary>
    /// Registered in Start through setVideoListener; completion is only logged.
    /// </summary>
    public class VideoListenerImplementation : StartAppWrapper.VideoListener
    {
        public void FncOnVideoCompleted()
        {
            Debug.Log("Rewarded Video Completed");
        }
    }
}
