/// <summary>
/// Tip table, looked up by the answer id that each TipVo row carries.
/// </summary>
public class TipVoCfgMgr : SolsaVia.CCfg1KeyMgrTemplate<TipVoCfgMgr, int, TipVo>
{
}
