/*
 * Controls the win panel. created wires the home, next and reset buttons. showed shows an optional
 * tag sprite passed in as user data, replaces the banner ad with a rectangle ad placed at AdsBox,
 * and plays the win sound. destoryed hides the rectangle ad again. Each button first asks
 * LevelManager to act, then destroys this panel one frame later through delayClose.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏胜利面板逻辑
/// </summary>
public class GameWinPanelCtrl : SolsaVia.SXUICtrlTemplate<GameWinPanel>
{
    public GameWinPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.NextBtn.onClick.AddListener(onClickNext);
        m_view.ResetBtn.onClick.AddListener(onClickReset);
    }

    protected override void showed()
    {
        base.showed();
        // The tag image is shown only when user data was supplied. The data is cleared at the end
        // of showed, so a later show without new data hides the image.
        m_view.TagImg.enabled = null != m_userData;
        if (null != m_userData)
        {
            m_view.TagImg.sprite = m_userData as Sprite;
        }
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        // The rectangle ad is positioned at AdsBox's world position, converted through the main
        // camera.
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.position, SolsaVia.SXDirector.SP.MainCamera);
        SolsaVia.SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }

    protected override void destoryed()
    {
        base.destoryed();
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }

    private void onClickHome()
    {
        SolsaVia.SXSingleton<LevelManager>.SP.BackLevelScene();
        SolsaVia.SXDirector.SP.StartCoroutine(delayClose());
    }

    private void onClickNext()
    {
        // On winning s1 the level 2 guide is shown only once. The flag is set before the panel
        // opens, so later wins on s1 skip it. The s2 block below does the same for level 3.
        if (SolsaVia.SXSingleton<LevelManager>.SP.CurLevelVo.ID == "s1" && !SolsaVia.SXSingleton<EXUserDataManager>.SP.Islevel2)
        {
            SolsaVia.SXSingleton<EXUserDataManager>.SP.Islevel2 = true;
            SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIShow, WordGameUIConfig.Level2Panel);
        }

        if (SolsaVia.SXSingleton<LevelManager>.SP.CurLevelVo.ID == "s2" && !SolsaVia.SXSingleton<EXUserDataManager>.SP.Islevel3)
        {
            SolsaVia.SXSingleton<EXUserDataManager>.SP.Islevel3 = true;
            SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIShow, WordGameUIConfig.Level3Panel);
        }

        // The ID checks above run before NextLevel, because they must read CurLevelVo for the
        // level that was just won.
        SolsaVia.SXSingleton<LevelManager>.SP.NextLevel();
        SolsaVia.SXDirector.SP.StartCoroutine(delayClose());
    }

    private void onClickReset()
    {
        SolsaVia.SXSingleton<LevelManager>.SP.ResetLevel();
        SolsaVia.SXDirector.SP.StartCoroutine(delayClose());
    }

    /// <summary>
    /// Defers the destroy to the end of the current frame, so the click handler and the level
    /// change it started finish first.
    /// </summary>
    private IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SolsaVia.SXEventManager.SP.ExecuteEvent(SolsaVia.SXUIEvent.UIDestory,EXUIConfig.GameWinPanel);
    }
}
