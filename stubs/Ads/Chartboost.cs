// Stand-in for the Chartboost example script: an ad is cached, and a show uses it up.
using UnityEngine;

public static class ChartboostExample
{
    static bool cached;

    public static void cachechart() { cached = true; }

    public static void showchart()
    {
        if (!cached) return;
        cached = false;
        Debug.Log("Chartboost interstitial shown");
    }

    internal static void Reset() { cached = false; }
}
