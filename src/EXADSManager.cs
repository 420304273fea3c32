using UnityEngine;

/// <summary>
/// 广告管理. Until an adapter is set, calls are dropped and a rewarded video answers false.
/// </summary>
public static class EXADSManager
{
    public const string BannerAdsID = "Banner";

    public const string RectAdsID = "Rect";

    private static IEXADSAdapter m_Adapter;

    public static void Init(IEXADSAdapter adapter)
    {
        m_Adapter = adapter;
    }

    public static void ShowBanner(string adsID, Vector3 worldPos, Camera camera)
    {
        if (m_Adapter != null)
        {
            m_Adapter.ShowBanner(adsID, worldPos, camera);
        }
    }

    public static void HideBanner(string adsID)
    {
        if (m_Adapter != null)
        {
            m_Adapter.HideBanner(adsID);
        }
    }

    /// <summary>
    /// done(true) when the video was watched to the end.
    /// </summary>
    public static void ShowRewardedVideo(System.Action<bool> done)
    {
        if (m_Adapter == null)
        {
            done(false);
            return;
        }
        m_Adapter.ShowRewardedVideo(done);
    }
}
