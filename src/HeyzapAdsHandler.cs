/*
 * Start runs initialisation and turns the banner on, and each public Show method calls its
 * matching Load method. All of those methods have empty bodies.
 */
using UnityEngine;

public class HeyzapAdsHandler : GenericSingleton<HeyzapAdsHandler>
{
    void Start()
    {
        IntializeHeyzap();
        ShowBannerAd(true);
    }

    void IntializeHeyzap()
    {
    }

    void ShowBannerAd(bool isOn)
    {
    }

    void DestroyBannerAd()
    {
    }

    void LoadInterstitialAd()
    {
    }

    public void ShowInterstitialAd()
    {
        LoadInterstitialAd();
    }

    public void LoadVideoAd()
    {
    }

    public void ShowVideoAd()
    {
        LoadVideoAd();
    }

    public void LoadRewardedVideoAd()
    {
    }

    public void ShowRewardedVideoAd()
    {
        LoadRewardedVideoAd();
    }
}
