/// <summary>
/// UI ids of the level guide panels.
/// </summary>
public static class WordGameUIConfig
{
    public const string Level1Panel = "Level1Panel";
    public const string Level2Panel = "Level2Panel";
    public const string Level3Panel = "Level3Panel";
}
