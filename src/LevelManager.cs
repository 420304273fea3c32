using System.Collections.Generic;
using SolsaVia;
using UnityEngine.SceneManagement;

/// <summary>
/// 关卡管理: entering, replaying and leaving levels. A level's scene is named by its ID; when one has
/// loaded it becomes the current level and the game UI shows.
/// </summary>
public class LevelManager : SXSingleton<LevelManager>
{
    /// <summary>
    /// Raised with won = true or false when a level scene raises EXEvent.LevelOver.
    /// </summary>
    public System.Action<bool> LevelOverAction;

    public LevelVo CurLevelVo { get; private set; }

    public void Init()
    {
        SXEventManager.SP.AddEvent(EXEvent.LevelOver, onLevelOver, this);
        SceneManager.sceneLoaded += onSceneLoaded;
    }

    public void EnterLevel(string levelID)
    {
        SXDirector.SP.LoadScene(levelID);
    }

    /// <summary>
    /// The next level when the save has it unlocked; otherwise back to the stage scene.
    /// </summary>
    public void NextLevel()
    {
        if (SXSingleton<EXUserDataManager>.SP.GetLevelData(CurLevelVo.NextID) != null)
        {
            EnterLevel(CurLevelVo.NextID);
        }
        else
        {
            BackLevelScene();
        }
    }

    /// <summary>
    /// The level before the current one in table order; the first level has none.
    /// </summary>
    public void PreLevel()
    {
        List<LevelVo> vos = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        int index = vos.IndexOf(CurLevelVo);
        if (index > 0)
        {
            EnterLevel(vos[index - 1].ID);
        }
    }

    public void ResetLevel()
    {
        EnterLevel(CurLevelVo.ID);
    }

    public void BackLevelScene()
    {
        SXDirector.SP.LoadScene("StageScene");
    }

    private void onLevelOver(string tag, object[] args)
    {
        if (LevelOverAction != null)
        {
            LevelOverAction((bool)args[0]);
        }
    }

    private void onSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        LevelVo vo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(scene.name);
        if (vo != null)
        {
            CurLevelVo = vo;
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameUI);
        }
    }
}
