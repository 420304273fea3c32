/*
 * Controller for the guide panel. Its show, hide and destroy overrides only call the base
 * implementations.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;

/// <summary>
/// 引导面板逻辑
/// </summary>
public class GuidePanelCtrl : SolsaVia.SXUICtrlTemplate<GuidePanel>
{
    public GuidePanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
      
    }

    protected override void showed()
    {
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
