/*
 * Controller for the level 2 guide overlay. Showing it first hides GuidePanel; the hide and
 * destroy hooks only call the base versions.
 */
using SolsaVia;
using UnityEngine;

/// <summary>
/// 第二关引导面板逻辑
/// </summary>
public class Level2PanelCtrl : SolsaVia.SXUICtrlTemplate<Level2Panel>
{
    public Level2PanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void showed()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide,EXUIConfig.GuidePanel);
        base.showed();
    }

    protected override void hided()
    {
        base.hided();
    }

    protected override void destoryed()
    {
        base.destoryed();
    }

   
}
