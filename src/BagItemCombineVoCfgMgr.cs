/// <summary>
/// Bag item combination table, looked up by each row's ID.
/// </summary>
public class BagItemCombineVoCfgMgr : SolsaVia.CCfg1KeyMgrTemplate<BagItemCombineVoCfgMgr, int, BagItemCombineVo>
{
}
