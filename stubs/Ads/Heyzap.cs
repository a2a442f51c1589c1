// Stand-in for the Heyzap SDK: starting it fetches an interstitial, a video is available once
// fetched, and showing it uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = HZInterstitialAd.available = true;
            Debug.Log("Heyzap started " + publisherId);
        }

        internal static void Reset() { started = HZInterstitialAd.available = HZVideoAd.available = false; }
    }

    public static class HZInterstitialAd
    {
        internal static bool available;
        public static bool IsAvailable() { return available; }
    }

    public static class HZVideoAd
    {
        internal static bool available;

        public static void Fetch() { available = HeyzapAds.started; }
        public static bool IsAvailable() { return available; }

        public static void Show()
        {
            if (!available) return;
            available = false;
            Debug.Log("Heyzap video shown");
        }
    }
}
