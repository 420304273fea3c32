using SXPluginSDK;
using UnityEngine;

/// <summary>
/// Passes the game's ads calls to the plugin SDK; a banner's world point becomes a scaled screen point.
/// </summary>
public class SXAdsToEXAdsAdpater : IEXADSAdapter
{
    private float m_Scale;

    public void Init(string cfg, float scale, bool notAndroid)
    {
        m_Scale = scale;
        SXPluginSDKMgr.InitAds(cfg, notAndroid);
    }

    public void ShowBanner(string adsID, Vector3 worldPos, Camera camera)
    {
        Vector3 screenPos = camera.WorldToScreenPoint(worldPos) * m_Scale;
        SXPluginSDKMgr.ShowBanner(adsID, screenPos.x, screenPos.y);
    }

    public void HideBanner(string adsID)
    {
        SXPluginSDKMgr.HideBanner(adsID);
    }

    public void ShowRewardedVideo(System.Action<bool> done)
    {
        SXPluginSDKMgr.ShowRewardedVideo(done);
    }
}
