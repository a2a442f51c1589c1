// Stand-in for the admob plugin: banners and native ads are kept under the name they were shown
// with, and an interstitial is ready once loaded; showing it uses it up and raises onAdClosed.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
        readonly int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
        public override string ToString() { return this == SmartBanner ? "smart" : width + "x" + height; }
    }

    public static class AdPosition
    {
        public const int TOP_LEFT = 1, TOP_CENTER = 2, TOP_RIGHT = 3, MIDDLE_LEFT = 4, MIDDLE_CENTER = 5,
            MIDDLE_RIGHT = 6, BOTTOM_LEFT = 7, BOTTOM_CENTER = 8, BOTTOM_RIGHT = 9;
    }

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        static Admob instance;
        readonly HashSet<string> banners = new HashSet<string>(), nativeBanners = new HashSet<string>();
        string interstitialId;
        bool interstitialReady;

        public event AdmobEventHandler bannerEventHandler, interstitialEventHandler, nativeBannerEventHandler;

        public static Admob Instance() { return instance ?? (instance = new Admob()); }

        public void initAdmob(string bannerId, string interstitialId) { this.interstitialId = interstitialId; }
        public void setTesting(bool isTesting) { }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            banners.Add(instanceName);
            Debug.Log("admob banner " + instanceName + " shown at " + position + ", " + size + ", margin " + marginY);
        }

        public void removeBanner(string instanceName)
        {
            if (banners.Remove(instanceName)) Debug.Log("admob banner " + instanceName + " removed");
        }

        public void loadInterstitial() { interstitialReady = interstitialId != null; }
        public bool isInterstitialReady() { return interstitialReady; }

        public void showInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            Debug.Log("admob interstitial " + interstitialId + " shown");
            interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string nativeBannerId, string instanceName)
        {
            nativeBanners.Add(instanceName);
            Debug.Log("admob native ad " + instanceName + " (" + nativeBannerId + ") shown at " + position + ", " + size + ", margin " + marginY);
        }

        public void removeNativeBanner(string instanceName)
        {
            if (nativeBanners.Remove(instanceName)) Debug.Log("admob native ad " + instanceName + " removed");
        }

        internal static void Reset() { instance = null; }
    }
}
