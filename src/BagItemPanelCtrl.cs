/*
 * Each show puts the Sprite passed as user data on the item image and plays the view's clip; OK
 * raises UIHide with this panel's UI id.
 */
using UnityEngine;

/// <summary>
/// 物品面板逻辑: m_userData is the item's Sprite.
/// </summary>
public class BagItemPanelCtrl : SolsaVia.SXUICtrlTemplate<BagItemPanel>
{
    public BagItemPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.okBtn.onClick.AddListener(onClickOk);
    }

    protected override void showed()
    {
        base.showed();
        m_view.itemImg.sprite = m_userData as Sprite;
        SolsaVia.SXAudioManager.SP.PlaySound(m_view.audioClip, false);
    }

    private void onClickOk()
    {
        SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIHide, m_uivo.UIID);
    }
}
