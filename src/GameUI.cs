/*
 * In-game UI view holding the tip and menu buttons, the stage button container, the previous/next
 * stage buttons and a tip highlight sprite.
 */
using UnityEngine;
using SolsaVia;

public class GameUI:SXUIBaseView
{
    //本关提示
    public SXButtonScale TipBtn;
    //菜单
    public SXButtonScale MenuBtn;
    //关卡按钮盒子
    public GameObject StageBtnBox;
    //上一关按钮
    public SXButtonScale PreStageBtn;
    //下一关按钮
    public SXButtonScale NextStageBtn;

    public Sprite TipLight;

}
