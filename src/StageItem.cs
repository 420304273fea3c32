/*
 * Base for level buttons. Subclasses store the lock type, select type and level ID here, and call
 * OnSelectedHanld when the player picks the item.
 */
using UnityEngine;

public abstract class StageItem : MonoBehaviour
{
    [HideInInspector]
    public System.Action<StageItem> OnSelectedHanld;

    protected int m_lockType;
    protected int m_selectType;
    protected string m_levelID;

    public abstract void InitData(string levelID,int levelNum, int lockType);

    public abstract int LockType { get; set; }

    public abstract int SelectType { get; set; }

    public abstract string LevelID { get; }
}
