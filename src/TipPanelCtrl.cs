/*
 * Controls the hint popup. On each show it reads the current level's saved data to decide whether
 * the tip text appears and which answer button is visible, then pops the box in. The tip and the
 * answer are each bought with a rewarded video, whose success callback records the purchase in
 * user data and refreshes the buttons. Buying the answer stays disabled until the tip is owned,
 * and showing the answer opens AnswerPanel and hides this panel.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;

/// <summary>
/// 提示面板
/// </summary>
public class TipPanelCtrl : SolsaVia.SXUICtrlTemplate<TipPanel>
{
    public TipPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();
        m_view.getTipBtn.onClick.AddListener(onClickGetTip);
        m_view.getAnswerBtn.onClick.AddListener(onClickGetAnswer);
        m_view.showAnswerBtn.onClick.AddListener(onShowAnswer);
    }

    protected override void showed()
    {
        base.showed();
        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(vo.ID);
        //更新提示状态
        updateTip(data.IsTip, vo.AnswerID);
        updateAnswer(data.IsAnswer);
        
        // The box starts at zero scale and grows to full size over 0.3 seconds with the OutBack
        // ease.
        m_view.box.localScale = Vector3.zero;
        m_view.box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    /// <summary>
    /// 点击显示答案
    /// </summary>
    void onShowAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow,EXUIConfig.AnswerPanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide,m_uivo.UIID);
    }
    
    /// <summary>
    /// 点击获取答案
    /// </summary>
    void onClickGetAnswer()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onAnswerHandle);
    }
    
    private void onAnswerHandle(string tag, object[] args)
    {
        // args[0] carries the video result; false leaves all state unchanged.
        bool isResult = (bool)args[0];
        if (isResult)
        {
            LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(vo.ID);
            // Swaps the buy button for the show button, then opens the answer at once and hides
            // this panel.
            updateAnswer(true);
            onShowAnswer();
        }  
    }

    void onClickGetTip()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onTipHandle);
    }
    
    
    private void onTipHandle(string tag, object[] args)
    {
        bool isResult = (bool)args[0];
        if (isResult)
        {
            LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(vo.ID);
            // Unlike the answer path, this keeps the panel open and reveals the tip text in place,
            // which also enables the answer purchase button.
            updateTip(true, vo.AnswerID);
        }  
    }
    
   
    
    /// <summary>
    /// 更新提示状态
    /// </summary>
    /// <param name="isTip"></param>
    private void updateTip(bool isTip, int answerID)
    {
        if (isTip)
        {
            // The tip text comes from the TipVo config keyed by the level's AnswerID, in the
            // system language.
            TipVo vo = SXSingleton<TipVoCfgMgr>.SP.GetConfig(answerID);
            m_view.tipTxt.text = vo.GetLang(EXHelpUtils.SystemLanguage);
        }
        m_view.tipBox.SetActive(isTip);
        m_view.getTipBtn.gameObject.SetActive(!isTip);
        banAnswerBtn(isTip);
    }
    
    /// <summary>
    /// 更新答案状态
    /// </summary>
    /// <param name="isAnswer"></param>
    private void updateAnswer(bool isAnswer)
    {
        m_view.getAnswerBtn.gameObject.SetActive(!isAnswer);
        m_view.showAnswerBtn.gameObject.SetActive(isAnswer);
    }

    private void banAnswerBtn(bool isTip)
    {
        // With isTip false the answer purchase button cannot be pressed, and every SXImageGray
        // under it is greyed. The loop walks the array from Length-1 down to 0, so an empty array
        // does nothing.
        m_view.getAnswerBtn.interactable = isTip;
        SXImageGray[] grays = m_view.getAnswerBtn.GetComponentsInChildren<SXImageGray>();
        int num = grays.Length;
        while (--num >= 0)
        {
            grays[num].IsGray = !isTip;
        }
    }
    
}
