/*
 * Settings view with rate, sound toggle, volume slider, replay, home, help and answer controls.
 * Show attaches it under the game UI the first time and otherwise reactivates it. Box is the part
 * that SetUpPanelCtrl scales in.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏设置面板
/// </summary>
public class SetUpPanel:SXUIBaseView
{
    public RectTransform Box;

    public Button RateBtn;
    //音乐开关
    public SXButtonToggle SoundToggle;
    //音量滑动条
    public Slider SoundSlider;
    //重玩按钮
    public SXButtonScale ReplayBtn;
    //菜单按钮
    public SXButtonScale HomeBtn;
    //帮助按钮
    public SXButtonScale HelpBtn;
    //查看答案按钮
    public SXButtonScale AnswerBtn;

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
}
