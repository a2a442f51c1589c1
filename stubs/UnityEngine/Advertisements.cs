// Stand-in for Unity Ads (UnityEngine.Advertisements): initialising loads an ad, a show uses it
// up, prints what was shown and hands its result to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) { Initialize(gameId, false); }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = ready = true;
            Debug.Log("Unity Ads initialised " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady() { return ready; }

        public static void Show() { Show("video", null); }

        public static void Show(string placementId, ShowOptions options)
        {
            var result = ready ? ShowResult.Finished : ShowResult.Failed;
            if (ready) Debug.Log("Unity Ads shows " + placementId);
            ready = false;
            options?.resultCallback?.Invoke(result);
        }

        internal static void Reset() { isInitialized = ready = false; }
    }
}
