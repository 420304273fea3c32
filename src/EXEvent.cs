/// <summary>
/// Tags of the game's own events on SXEventManager.
/// </summary>
public static class EXEvent
{
    //成就达成, args[0] = achievement ID
    public const string Achievement = "EXEvent.Achievement";
    //把面板加到游戏界面下, args[0] = the view
    public const string EXUI_GameUI_AddChild = "EXEvent.EXUI_GameUI_AddChild";
    //刷新提示按钮
    public const string EXUI_GameUI_UpdateTipBtn = "EXEvent.EXUI_GameUI_UpdateTipBtn";
    //重新显示矩形广告
    public const string ShowRectADS = "EXEvent.ShowRectADS";
    //关卡结束, args[0] = won
    public const string LevelOver = "EXEvent.LevelOver";
}
