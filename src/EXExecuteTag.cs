/// <summary>
/// Handler slots on SXExecuteMgr; TagMaxNum is the slot count.
/// </summary>
public static class EXExecuteTag
{
    public const int SaveUserData = 0;

    public const int TagMaxNum = 1;
}
