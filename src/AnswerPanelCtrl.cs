/*
 * Each time the panel shows, it looks up the answer of the current level's AnswerID and starts at
 * its first step. The two buttons move m_Step within the step list, and updateStep redraws the
 * picture, the text and both buttons' states after every move.
 */
using SolsaVia;
using UnityEngine;

/// <summary>
/// 答案面板逻辑: the current level's answer, one step at a time.
/// </summary>
public class AnswerPanelCtrl : SolsaVia.SXUICtrlTemplate<AnswerPanel>
{
    private AnswerVo m_AnswerVo;

    private int m_Step;

    public AnswerPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.NextBtn.onClick.AddListener(onClickNext);
        m_view.PreBtn.onClick.AddListener(onClickPre);
    }

    protected override void showed()
    {
        base.showed();
        m_AnswerVo = SXSingleton<AnswerVoCfgMgr>.SP.GetConfig(SXSingleton<LevelManager>.SP.CurLevelVo.AnswerID);
        // Each show starts again at step 0, whatever step was open when the panel last closed.
        m_Step = 0;
        updateStep();
    }

    private void onClickNext()
    {
        if (m_Step < m_AnswerVo.Steps.Count - 1)
        {
            m_Step++;
            updateStep();
        }
    }

    private void onClickPre()
    {
        if (m_Step > 0)
        {
            m_Step--;
            updateStep();
        }
    }

    private void updateStep()
    {
        AnswerStepVo step = m_AnswerVo.Steps[m_Step];
        m_view.TipImg.sprite = Resources.Load<Sprite>(step.Pic);
        m_view.TipText.text = step.GetLang(EXHelpUtils.SystemLanguage);
        m_view.PreBtn.interactable = m_Step > 0;
        // With three steps, Next is disabled at step 2 and Pre at step 0.
        m_view.NextBtn.interactable = m_Step < m_AnswerVo.Steps.Count - 1;
    }
}
