/// <summary>
/// Rewarded videos for the panels: the handler gets args[0] = true when the video was watched.
/// </summary>
public class AdsUtils : SolsaVia.SXSingleton<AdsUtils>
{
    public const string RewardedVideoTag = "AdsUtils.RewardedVideo";

    public void ShowRewardedVideo(SolsaVia.SXEventHandler handler)
    {
        EXADSManager.ShowRewardedVideo(result => handler(RewardedVideoTag, new object[] { result }));
    }
}
