using SolsaVia;
using UnityEngine.UI;

/// <summary>
/// 游戏界面逻辑: the in-level buttons, and the panels that are parented under the game UI.
/// </summary>
public class GameUICtrl : SolsaVia.SXUICtrlTemplate<GameUI>
{
    /// <summary>
    /// The events are added once here, not in created(): the view is made again in every level scene.
    /// </summary>
    public GameUICtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateTipBtn, onUpdateTipBtn, this);
    }

    protected override void created()
    {
        m_view.TipBtn.onClick.AddListener(onClickTip);
        m_view.MenuBtn.onClick.AddListener(onClickMenu);
        m_view.PreStageBtn.onClick.AddListener(onClickPreStage);
        m_view.NextStageBtn.onClick.AddListener(onClickNextStage);
    }

    protected override void showed()
    {
        base.showed();
        updateTipBtn();
    }

    /// <summary>
    /// args[0] is the view to parent under the game UI and show.
    /// </summary>
    private void onAddChild(string tag, object[] args)
    {
        SXUIBaseView view = (SXUIBaseView)args[0];
        view.transform.SetParent(m_view.transform, false);
        view.gameObject.SetActive(true);
    }

    private void onUpdateTipBtn(string tag, object[] args)
    {
        if (m_view != null)
        {
            updateTipBtn();
        }
    }

    /// <summary>
    /// The tip button lights up once the current level's tip is unlocked.
    /// </summary>
    private void updateTipBtn()
    {
        UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        if (data.IsTip)
        {
            m_view.TipBtn.GetComponent<Image>().sprite = m_view.TipLight;
        }
    }

    private void onClickTip()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
    }

    private void onClickMenu()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
    }

    private void onClickPreStage()
    {
        SXSingleton<LevelManager>.SP.PreLevel();
    }

    private void onClickNextStage()
    {
        SXSingleton<LevelManager>.SP.NextLevel();
    }
}
