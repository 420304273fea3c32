using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// Level table keyed by ID; LevelVoLists keeps the file's order.
/// </summary>
public class LevelVoCfgMgr : CCfg1KeyMgrTemplate<LevelVoCfgMgr, string, LevelVo>
{
    public List<LevelVo> LevelVoLists
    {
        get { return m_ItemList; }
    }
}
