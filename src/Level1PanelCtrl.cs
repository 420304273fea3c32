/*
 * Controller for the level 1 guide overlay. Showing it first hides GuidePanel; the hide and
 * destroy hooks only call the base versions.
 */
using SolsaVia;
using UnityEngine;

/// <summary>
/// 第一关引导面板逻辑
/// </summary>
public class Level1PanelCtrl : SolsaVia.SXUICtrlTemplate<Level1Panel>
{
    public Level1PanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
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
