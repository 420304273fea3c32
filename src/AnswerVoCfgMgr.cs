/// <summary>
/// Answer table keyed by answer id; AnswerPanelCtrl looks up the current level's AnswerID here.
/// </summary>
public class AnswerVoCfgMgr : SolsaVia.CCfg1KeyMgrTemplate<AnswerVoCfgMgr, int, AnswerVo>
{
}
