/*
 * Answer popup view holding an image, text and next/previous buttons. On first Show it asks the
 * game UI to adopt it as a child; after that, Show only reactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerPanel : SolsaVia.SXUIBaseView
{
    public RectTransform Box;
    //图片
    public Image TipImg;

    public Text TipText;
    //返回游戏按钮
    public SXButtonScale NextBtn;

    public SXButtonScale PreBtn;

    public override void Show()
    {
        if (transform.parent == null)
        {
            SolsaVia.SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
