using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// One SXUIVo per UI id, its prefab at UI/&lt;id&gt;.
/// </summary>
public static class UIConfig
{
    private static Dictionary<string, SXUIVo> m_Vos;

    public static void Init()
    {
        m_Vos = new Dictionary<string, SXUIVo>();
    }

    public static SXUIVo GetSXUIVo(string uiID)
    {
        SXUIVo vo;
        if (!m_Vos.TryGetValue(uiID, out vo))
        {
            vo = new SXUIVo(uiID, "UI/" + uiID);
            m_Vos.Add(uiID, vo);
        }
        return vo;
    }
}
