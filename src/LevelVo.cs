/// <summary>
/// One row of the level table: ID is also the level's scene name; the last level has an empty NextID.
/// </summary>
public class LevelVo : SolsaVia.ITabItemWith1Key<string>
{
    public string ID;

    public string NextID;

    public int AnswerID;

    public string GetKey1()
    {
        return ID;
    }
}
