using System.Collections;
using System.Collections.Generic;
using SolsaVia;
using UnityEngine;

/// <summary>
/// 选关场景 (StageScene): one level button per level, and what happens when a level ends.
/// </summary>
public class CardStageScene : MonoBehaviour
{
    [SerializeField]
    private StageItem m_ItemPrefab;

    [SerializeField]
    private Transform m_ItemBox;

    /// <summary>
    /// Levels unlocked since the last visit start locked and open after this many seconds.
    /// </summary>
    private readonly float m_UnlockDelay = 0.5f;

    private void Start()
    {
        EXUserDataManager userData = SXSingleton<EXUserDataManager>.SP;
        List<LevelVo> vos = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        for (int i = 0; i < vos.Count; i++)
        {
            UserLevelData data = userData.GetLevelData(vos[i].ID);
            int lockType = data == null ? 0 : data.Type;
            bool isLockAnimate = userData.LevelLockAnimates.Contains(vos[i].ID);

            StageItem item = Instantiate<StageItem>(m_ItemPrefab, m_ItemBox, false);
            item.InitData(vos[i].ID, i + 1, isLockAnimate ? 0 : lockType);
            if (isLockAnimate)
            {
                StartCoroutine(unlockItem(item, lockType));
            }
            if (vos[i].ID == userData.CurLevelWinAnimate)
            {
                item.SelectType = 1;
            }
            item.OnSelectedHanld = onSelectedItem;
        }
        userData.LevelLockAnimates.Clear();
        userData.ClearCurLevelWinAnimate();
    }

    private IEnumerator unlockItem(StageItem item, int lockType)
    {
        yield return new WaitForSeconds(m_UnlockDelay);
        item.LockType = lockType;
    }

    private void onSelectedItem(StageItem item)
    {
        SXSingleton<LevelManager>.SP.EnterLevel(item.LevelID);
    }

    public void ClickAchievement()
    {
        SXDirector.SP.LoadScene("AchievementScene");
    }

    /// <summary>
    /// A won level is cleared in the save and the win panel shows; a lost one shows the lose panel.
    /// </summary>
    public static void LevelOverAction(bool won)
    {
        if (won)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameWinPanel);
        }
        else
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameLosePanel);
        }
    }
}
