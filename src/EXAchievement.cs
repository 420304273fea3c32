/*
 * PlayMaker action that raises the Achievement event and a "QLAchievement" event with the FSM's
 * ID, then finishes at once.
 */
using HutongGames.PlayMaker;
using SolsaVia;

[ActionCategory("EscapeX")]
public class EXAchievement : FsmStateAction
{
    public FsmInt AchievementID;

    public override void OnEnter()
    {       
        SXEventManager.SP.ExecuteEvent(EXEvent.Achievement, AchievementID.Value);
        SXEventManager.SP.ExecuteEvent("QLAchievement", AchievementID.Value);
        Finish();
    }
}
