/*
 * View for a single bag item popup with an image, confirm button and sound clip. Show attaches it
 * under the game UI the first time; later calls only reactivate it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagItemPanel:SolsaVia.SXUIBaseView
{
    public RectTransform box;

    public Image itemImg;

    public Button okBtn;
    
    public AudioClip audioClip;
    
    public override void Show()
    {
        if(transform.parent==null)
        {
            SolsaVia.SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
