/*
 * Holds the settings for one native ad: its size, anchor position, vertical margin, unit id and
 * instance name. When a Button carrying this component is passed to
 * AdsManager.FncShowAdmobNativeAd, AdsManager.SetNativeAd copies these settings. Three editor
 * context-menu presets fill the fields with a fixed size and anchor, and they take the unit id
 * from the parent AdsManager's Admob settings.
 */
using UnityEngine;

public class AdmobNativeAdsHandle : MonoBehaviour
{

    /// <summary>
    /// Holds an admob.AdPosition constant as a plain int, which is passed on unchanged as the
    /// anchor.
    /// </summary>
    public int NativeAdPosition;
    public int NativeAdMarginY;
    public string NativeAdBannerId;
    public string NativeAdInstanceName = "DefaultNativeAd";
    public Vector2 NativeAdSize = new Vector2(320, 320);

    /// <summary>
    /// Looked up again in each preset, so the presets work from the editor context menu, where
    /// Awake may not have run.
    /// </summary>
    private AdsManager adsManagerScript = null;
    void Awake()
    {
        adsManagerScript = GetComponentInParent<AdsManager>();
    }

    public void _FncShowNativeAd(admob.AdSize adSize, int adPos, int marginY, string nativeBannerId, string instanceName = "defaultNativeBanner")
    {
    }

    /// <summary>
    /// Needs an AdsManager on this object or a parent; the unit-id lookup dereferences it without a
    /// check.
    /// </summary>
    [ContextMenu("NativeAdSmall")]
    public void NativeAdSmall()
    {
        adsManagerScript = GetComponentInParent<AdsManager>();

        NativeAdSize = new Vector2(280, 80);
        NativeAdPosition = admob.AdPosition.TOP_LEFT;
        NativeAdMarginY = 0;
        NativeAdBannerId = adsManagerScript.ClsAdmobAdsNetwork.AdmobNativeBannerIdSmall;
        NativeAdInstanceName = "NativeAdSmall";
    }

    [ContextMenu("NativeAdMedium")]
    public void NativeAdMedium()
    {
        adsManagerScript = GetComponentInParent<AdsManager>();

        NativeAdSize = new Vector2(360, 132);
        NativeAdPosition = admob.AdPosition.BOTTOM_LEFT;
        NativeAdMarginY = 0;
        NativeAdBannerId = adsManagerScript.ClsAdmobAdsNetwork.AdmobNativeBannerIdMedium;
        NativeAdInstanceName = "NativeAdMedium";
    }

    [ContextMenu("NativeAdLarge")]
    public void NativeAdLarge()
    {
        adsManagerScript = GetComponentInParent<AdsManager>();

        NativeAdSize = new Vector2(320, 320);
        NativeAdPosition = admob.AdPosition.BOTTOM_RIGHT;
        NativeAdMarginY = 0;
        NativeAdBannerId = adsManagerScript.ClsAdmobAdsNetwork.AdmobNativeBannerIdLarge;
        NativeAdInstanceName = "NativeAdLarge";
    }
}
