/*
 * Loads the achievement table through the base manager, then keeps two views of it: a list sorted
 * by ID, and groups keyed by Level with each group also in ID order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;

public class AchievementVoCfgMgr : CCfg1KeyMgrTemplate<AchievementVoCfgMgr, int, AchievementVo>
{
    public List<AchievementVo> AchievementVoLists;

    private SortedList<string, List<AchievementVo>> m_Maps;

    public override bool Init(TextAsset text)
    {
        bool b = base.Init(text);
        if (b)
        {
            // Both views are rebuilt only when base loading succeeds; on failure they keep their
            // previous values.
            AchievementVoLists = new List<AchievementVo>(m_ItemTable.Values);
            AchievementVoLists.Sort(Comparer);

            m_Maps = new SortedList<string, List<AchievementVo>>();
            int l = AchievementVoLists.Count;
            for (int i = 0; i < l; i++)
            {
                AchievementVo vo = AchievementVoLists[i];
                List<AchievementVo> ls = GetGroup(vo.Level);
                if (ls == null)
                {
                    ls = new List<AchievementVo>();
                    m_Maps.Add(vo.Level, ls);
                }
                ls.Add(vo);
            }
        }
        return b;
    }

    /// <summary>
    /// Returns null for an unknown level. It needs Init to have succeeded, because m_Maps is
    /// created there.
    /// </summary>
    public List<AchievementVo> GetGroup(string key)
    {
        if (m_Maps.ContainsKey(key))
        {
            return m_Maps[key];
        }
        return null;
    }

    private int Comparer(AchievementVo x, AchievementVo y)
    {
        return x.ID.CompareTo(y.ID);
    }
}
