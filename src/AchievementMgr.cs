/// <summary>
/// Listens for the Achievement event, whose first argument is the achievement ID. A new ID is
/// stored and saved through EXUserDataManager, and its config is kept as pending; an ID already
/// unlocked is ignored. GetAchievementVo hands back the pending config once and clears it, so only
/// the latest unread unlock is held.
/// </summary>
public class AchievementMgr : SolsaVia.SXSingleton<AchievementMgr>
{
    AchievementVo m_CurAchievementVo;

	public void Init()
    {
        SolsaVia.SXEventManager.SP.AddEvent(EXEvent.Achievement, onAchievement, this);
    }

    public void ResetAchievementVo()
    {
        m_CurAchievementVo = null;
    }

    private void onAchievement(string tag,object[] args)
    {
        int ID = (int)args[0];
        if (SolsaVia.SXSingleton<EXUserDataManager>.SP.IsAchievement(ID))
        {
            return;
        }
        SolsaVia.SXSingleton<EXUserDataManager>.SP.SetAchievement(ID);
        m_CurAchievementVo = SolsaVia.SXSingleton<AchievementVoCfgMgr>.SP.GetConfig(ID);
    }

    public AchievementVo GetAchievementVo()
    {
        AchievementVo vo = m_CurAchievementVo;
        m_CurAchievementVo = null;
        return vo;
    }
}
