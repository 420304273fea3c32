/// <summary>
/// Bag item table, looked up by each row's ID.
/// </summary>
public class BagItemVoCfgMgr : SolsaVia.CCfg1KeyMgrTemplate<BagItemVoCfgMgr, int, BagItemVo>
{
}
