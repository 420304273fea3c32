/// <summary>
/// 背包面板逻辑; the view picks its own background.
/// </summary>
public class BagPanelCtrl : SolsaVia.SXUICtrlTemplate<BagPanel>
{
    public BagPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }
}
