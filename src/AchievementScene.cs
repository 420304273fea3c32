/*
 * Builds the achievement browser. Every configured achievement, in ID order, gets a slot on pages
 * of twelve and shows its picture only if the player has unlocked it. The page view then opens on
 * the stored page index.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementScene : MonoBehaviour
{
    static int m_Page;

    readonly int m_Num = 12;

    [SerializeField]
    private RectTransform m_PagePrefab;

    [SerializeField]
    private AchievementItem m_ItemPrefab;

    [SerializeField]
    private SXPageView m_PageView;

    [SerializeField]
    private SXButtonScale m_PreBtn;

    [SerializeField]
    private SXButtonScale m_NextBtn;

    private List<AchievementItem> m_Items;

    void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);

        List<AchievementVo> vos = SolsaVia.SXSingleton<AchievementVoCfgMgr>.SP.AchievementVoLists;
        int l = vos.Count;
        // Pages are rounded up, so 30 achievements give ceil(30/12) = 3 pages, and the last page
        // holds 6 slots.
        int pn = Mathf.CeilToInt((float)l / m_Num);
        m_Items = new List<AchievementItem>(l);

        int index = 0;
        for (int i = 0; i < pn; i++)
        {
            RectTransform page = Object.Instantiate<RectTransform>(m_PagePrefab, m_PageView.content, false);
            for (int j = 0; j < m_Num; j++)
            {
                AchievementItem item = GameObject.Instantiate<AchievementItem>(m_ItemPrefab, page, false);
                if (SolsaVia.SXSingleton<EXUserDataManager>.SP.IsAchievement(vos[index].ID))
                {
                    item.SetAchievementImage(vos[index].Path);
                }
                else 
                {
                    // A null path makes the slot show its placeholder.
                    item.SetAchievementImage(null);
                }
                m_Items.Add(item);
                index++;
                // Filling stops once the last achievement is placed, so the final page has no
                // empty slots; with no achievements, no page is made.
                if (index >= l)
                {
                    break;
                }
            }
        }
        // The page view is set up only after all pages are in its content.
        m_PageView.Init(m_Page);
    }

    public void ClickBack()
    {
        SolsaVia.SXDirector.SP.LoadScene("StageScene");
    }
}
