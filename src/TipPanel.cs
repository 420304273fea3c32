/*
 * Hint popup view with a tip text box and buttons to buy the tip, buy the answer or show an owned
 * answer. Show attaches it under the game UI the first time; CloseView raises ShowRectADS before
 * the base close.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public class TipPanel: SXUIBaseView
{
    public RectTransform box;

    public GameObject tipBox;
    public Text tipTxt;
    
    public SXButtonScale getTipBtn;
    public SXButtonScale getAnswerBtn;
    public SXButtonScale showAnswerBtn;

    public override void Show()
    {
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public override void CloseView()
    {
        SXEventManager.SP.ExecuteEvent(EXEvent.ShowRectADS);
        base.CloseView();
    }
}
