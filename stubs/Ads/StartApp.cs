// Stand-in for the StartApp SDK: an ad loads once the SDK is started, a show uses it up and
// calls the display listener (and the video listener for a rewarded video); banners are kept
// by position.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum AdMode { FULLPAGE, REWARDED_VIDEO }
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM, TOP }

        public interface AdEventListener { void FncOnReceiveAd(); void FncOnFailedToReceiveAd(); }
        public interface AdDisplayListener { void FncAdHidden(); void FncAdDisplayed(); void FncAdClicked(); }
        public interface VideoListener { void FncOnVideoCompleted(); }

        public static string applicationId;
        static bool initialized;
        static AdMode? loaded;
        static VideoListener videoListener;
        static readonly HashSet<BannerPosition> banners = new HashSet<BannerPosition>();

        public static void init() { initialized = applicationId != null; }
        public static void setVideoListener(VideoListener listener) { videoListener = listener; }

        public static void loadAd(AdMode mode, AdEventListener listener)
        {
            loaded = initialized ? mode : null;
            if (initialized) listener?.FncOnReceiveAd();
            else listener?.FncOnFailedToReceiveAd();
        }

        public static void showAd(AdDisplayListener listener)
        {
            if (loaded == null) return;
            Debug.Log("StartApp " + loaded + " shown");
            listener.FncAdDisplayed();
            if (loaded == AdMode.REWARDED_VIDEO) videoListener?.FncOnVideoCompleted();
            loaded = null;
            listener.FncAdHidden();
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            if (!initialized) return;
            banners.Add(position);
            Debug.Log("StartApp banner " + type + " shown at " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            if (banners.Remove(position)) Debug.Log("StartApp banner at " + position + " removed");
        }

        internal static void Reset()
        {
            applicationId = null;
            initialized = false;
            loaded = null;
            videoListener = null;
            banners.Clear();
        }
    }
}
