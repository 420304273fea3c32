using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏失败面板逻辑
/// </summary>
public class GameLosePanelCtrl : SolsaVia.SXUICtrlTemplate<GameLosePanel>
{
    public GameLosePanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
        SolsaVia.SXEventManager.SP.AddEvent(EXEvent.ShowRectADS, onShowRectADS, this);
    }

    protected override void created()
    {
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.ResetBtn.onClick.AddListener(onClickReset);
        m_view.TipBtn.onClick.AddListener(onClickTip);
    }

    /// <summary>
    /// m_userData is an optional Sprite for TagImg, cleared after each show.
    /// </summary>
    protected override void showed()
    {
        base.showed();
        m_view.TagImg.enabled = null != m_userData;
        if (null != m_userData)
        {
            m_view.TagImg.sprite = m_userData as Sprite;
        }
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        showRectADS();
        SolsaVia.SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }

    protected override void destoryed()
    {
        base.destoryed();
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }

    private void showRectADS()
    {
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.position, SolsaVia.SXDirector.SP.MainCamera);
    }

    /// <summary>
    /// The tip panel closed: the rectangle ad comes back while this panel is open.
    /// </summary>
    private void onShowRectADS(string tag, object[] args)
    {
        if (m_view != null && m_view.gameObject.activeSelf)
        {
            showRectADS();
        }
    }

    private void onClickHome()
    {
        SolsaVia.SXSingleton<LevelManager>.SP.BackLevelScene();
        SolsaVia.SXDirector.SP.StartCoroutine(delayClose());
    }

    private void onClickReset()
    {
        SolsaVia.SXSingleton<LevelManager>.SP.ResetLevel();
        SolsaVia.SXDirector.SP.StartCoroutine(delayClose());
    }

    /// <summary>
    /// The rectangle ad would cover the tip panel, so it is hidden until the tip panel closes.
    /// </summary>
    private void onClickTip()
    {
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIShow, EXUIConfig.TipPanel);
    }

    private IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIDestory, EXUIConfig.GameLosePanel);
    }
}
