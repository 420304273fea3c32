/// <summary>
/// One row of the achievement table, keyed by its ID field.
/// </summary>
public class AchievementVo : SolsaVia.ITabItemWith1Key<int>
{
    public int ID;

    public string Level;

    public string Path;

    public int Start;

    public int BG_Color;

    public int GetKey1()
    {
        return ID;
    }
}
