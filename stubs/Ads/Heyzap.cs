// Stand-in for the Heyzap SDK: once it is started a video is available when fetched, and showing
// it uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
            Debug.Log("Heyzap started " + publisherId);
        }

        internal static void Reset() { started = HZVideoAd.available = false; }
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
