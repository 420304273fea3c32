using UnityEngine;

/// <summary>
/// What EXADSManager needs from an ads SDK.
/// </summary>
public interface IEXADSAdapter
{
    void ShowBanner(string adsID, Vector3 worldPos, Camera camera);

    void HideBanner(string adsID);

    void ShowRewardedVideo(System.Action<bool> done);
}
