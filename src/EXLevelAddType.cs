/// <summary>
/// How clearing a level opens more: the level named by NextID, or the first locked one in table order.
/// </summary>
public enum EXLevelAddType
{
    NextLevel,
    FixedNum
}
