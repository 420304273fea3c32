/// <summary>
/// UI ids of the game's panels; each prefab is UI/&lt;id&gt;.
/// </summary>
public static class EXUIConfig
{
    public const string GameUI = "GameUI";
    public const string BagPanel = "BagPanel";
    public const string GameWinPanel = "GameWinPanel";
    public const string GameLosePanel = "GameLosePanel";
    public const string BagItemPanel = "BagItemPanel";
    public const string TipPanel = "TipPanel";
    public const string SetUpPanel = "SetUpPanel";
    public const string AnswerPanel = "AnswerPanel";
    public const string GuidePanel = "GuidePanel";
}
