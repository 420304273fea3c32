/*
 * Keeps the player's save data: one UserData object, loaded from or written as JSON under a single
 * save name, holding settings, opened levels and unlocked achievements. Init must run after the
 * level config and EXConfig are loaded, because a first run builds the opened levels from them.
 * Setters that change progress save at once through the SaveUserData handler registered in Init;
 * the sound setters do not, so callers must save. Clearing a level turns it from Type 1 to Type 2,
 * opens more levels by the configured rule and records which levels to animate.
 */
using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// The whole object is written and read as JSON, so its public fields form the save format.
/// </summary>
public class UserData
{
    public bool IsFirst;

    public bool IsGuide;

    public bool Islevel1;

    public bool Islevel2;

    public bool Islevel3;

    public int SoundVolume;

    public bool IsSound;

    /// <summary>
    /// Keyed by level ID; a level appears here once it is opened.
    /// </summary>
    public Dictionary<string, UserLevelData> Levels;

    /// <summary>
    /// IDs of unlocked achievements, in unlock order.
    /// </summary>
    public List<int> Achievements;
}

/// <summary>
/// Type is 1 when a level is opened and becomes 2 in ChangeLevelDataType.
/// </summary>
public class UserLevelData
{
    public string ID;

    public int Type;

    public bool IsTip;

    public bool IsAnswer;

    /// <summary>
    /// Copies all four fields, so callers of GetLevelData cannot change the stored entry.
    /// </summary>
    public UserLevelData Clone()
    {
        UserLevelData ulData = new UserLevelData();
        ulData.ID = this.ID;
        ulData.Type = this.Type;
        ulData.IsTip = this.IsTip;
        ulData.IsAnswer = this.IsAnswer;
        return ulData;
    }
}

/// <summary>
/// 用户数据管理类 - 关卡数据
/// 其实只要做的事情就是 ：个矿队更新关卡的数据，并存储数据
/// </summary>
public class EXUserDataManager : SXSingleton<EXUserDataManager>
{

    /// <summary>
    /// 数据文件名称
    /// </summary>
    private string m_DataName;

    /// <summary>
    /// 数据的JSON串内容
    /// </summary>
    private UserData m_UserData;


    /// <summary>
    /// IDs of levels opened during this run and not yet cleared, used for the unlock animation;
    /// this list is not saved.
    /// </summary>
    private List<string> m_LevelLockAnimates;

    /// <summary>
    /// ID of the level cleared last, kept until ClearCurLevelWinAnimate is called; it is not saved.
    /// </summary>
    private string m_CurLevelWinAnimate;

    public void Init(string dataName = null)
    {
        // Registered first, so any later ExecuteHandler call with SaveUserData reaches
        // exeSaveUserData.
        SXSingleton<SXExecuteMgr>.SP.RegisterHandler(EXExecuteTag.SaveUserData, exeSaveUserData);

        m_LevelLockAnimates = new List<string>(30);

        if (string.IsNullOrEmpty(dataName))
        {
            m_DataName = "UserData.solsavia";
        }
        else {
            // The ".solsavia" suffix is added to every save name, including the default one.
            m_DataName = dataName + ".solsavia";
        }
        SolsaVia.SXSaveData.SP.Init(UnityEngine.Application.identifier);
        // An existing save is loaded; otherwise default data is built and written right away.
        if (SXSaveData.SP.isExists(m_DataName))
        {
            createUserData();
        }
        else
        {
            firstInit();
        }
    }

    public int SoundVolume
    {
        get
        {
            return m_UserData.SoundVolume;
        }
        set
        {
            m_UserData.SoundVolume = value;
            // IsSound is set true only when the volume is 0 or less, so it marks sound as off: 60
            // sets it false, and 0 sets it true.
            m_UserData.IsSound = value > 0 ? false : true;
        }
    }

    public bool IsSound
    {
        get
        {
            return m_UserData.IsSound;
        }
        set
        {
            m_UserData.IsSound = value;
        }
    }

    // <summary>
    /// 是否第一次使用app
    /// </summary>
    public bool IsFrist
    {
        get
        {
            return m_UserData.IsFirst;
        }
        set
        {
            // One-way flag: once IsFirst is false, later writes are ignored and nothing is saved.
            if (!m_UserData.IsFirst)
            {
                return;
            }
            m_UserData.IsFirst = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    public bool IsGuide
    {
        get
        {
            return m_UserData.IsGuide;
        }
        set
        {
            // One-way flag: once true, it cannot be cleared. The three level flags below work the
            // same way.
            if (m_UserData.IsGuide)
            {
                return;
            }
            m_UserData.IsGuide = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    public bool Islevel1
    {
        get
        {
            return m_UserData.Islevel1;
        }
        set
        {
            if (m_UserData.Islevel1)
            {
                return;
            }
            m_UserData.Islevel1 = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    public bool Islevel2
    {
        get
        {
            return m_UserData.Islevel2;
        }
        set
        {
            if (m_UserData.Islevel2)
            {
                return;
            }
            m_UserData.Islevel2 = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    public bool Islevel3
    {
        get
        {
            return m_UserData.Islevel3;
        }
        set
        {
            if (m_UserData.Islevel3)
            {
                return;
            }
            m_UserData.Islevel3 = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    public List<string> LevelLockAnimates
    {
        get { return m_LevelLockAnimates; }
    }

    public string CurLevelWinAnimate
    {
        get { return m_CurLevelWinAnimate; }
    }

    public void ClearCurLevelWinAnimate()
    {
        m_CurLevelWinAnimate = null;
    }

    public UserLevelData GetLevelData(string levelID)
    {
        UserLevelData data;
        if (m_UserData.Levels.TryGetValue(levelID, out data))
        {
            return data.Clone();
        }
        // Null means the level is not opened.
        return null;
    }

    public bool IsAchievement(int ID) 
    {
        return m_UserData.Achievements.Contains(ID);
    }
    /// <summary>
    /// There is no duplicate check here; AchievementMgr calls IsAchievement first.
    /// </summary>
    public void SetAchievement(int ID)
    {
        m_UserData.Achievements.Add(ID);
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    public int getStarNum()
    {
        int star = 0;
        for (int i = 0; i < m_UserData.Achievements.Count; i++)
        {
            // Sums the Start values of unlocked achievements by indexing the ID-sorted
            // AchievementVoLists with the ID minus 118001, so ID 118001 reads index 0. This needs
            // the IDs to run consecutively from there.
            star +=SXSingleton<AchievementVoCfgMgr>.SP.AchievementVoLists[m_UserData.Achievements[i]-118000-1].Start;
        }
        return star;
    }

    public void ChangeLevelDataTip(string levelID)
    {
        UserLevelData levelData;
        // An unopened level is ignored; otherwise the tip button is told to refresh and the data
        // is saved.
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.IsTip = true;
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    public void ChangeLevelDataAnswer(string levelID)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.IsAnswer = true;
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    /// <summary>
    /// 改变关卡数据状态，当玩家已经通关时
    /// </summary>
    /// <param name="levelID"></param>
    public void ChangeLevelDataType(string levelID)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            // Only a Type 1 level moves on, so clearing it again adds no new level.
            if (1 == levelData.Type)
            {
                levelData.Type = 2;

                // Opens more levels by the configured rule. The cleared level then becomes the win
                // animation and leaves the lock-animation list.
                addLevelData(levelID);

                m_CurLevelWinAnimate = levelData.ID;

                m_LevelLockAnimates.Remove(levelData.ID);

                SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
            }
        }
    }

    private void addLevelData(string levelID) {
        // Any other add type opens no level.
        switch (EXConfig.SP.Type)
        {
            case EXLevelAddType.NextLevel:
                addNextLevel(levelID);
                break;
            case EXLevelAddType.FixedNum:
                addFixedNum();
                break;
        }
    }

    private void addNextLevel(string levelID)
    {
        LevelVo vo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID);
        // An empty NextID marks the last level, so nothing opens.
        if (string.IsNullOrEmpty(vo.NextID))
        {
            return;
        }
        UserLevelData levelData = new UserLevelData();
        levelData.ID = vo.NextID;
        levelData.Type = 1;

        m_UserData.Levels.Add(levelData.ID, levelData);

        m_LevelLockAnimates.Add(levelData.ID);
    }

    private void addFixedNum() {
        List<LevelVo> levelVos = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        int l = levelVos.Count;
        // Nothing opens once every configured level is already opened.
        if (m_UserData.Levels.Count >= l)
        {
            return;
        }

        // Opens only the first level in config order that is not yet opened. For example, with
        // levels A, B, C, D and A, B already opened, C opens.
        for (int i = 0; i < l; i++)
        {
            string levelID = levelVos[i].ID;
            if (!m_UserData.Levels.ContainsKey(levelID))
            {
                UserLevelData levelData = new UserLevelData();
                levelData.ID = levelID;
                levelData.Type = 1;

                m_UserData.Levels.Add(levelData.ID, levelData);

                m_LevelLockAnimates.Add(levelData.ID);
                return;
            }
        }
    }

    /// <summary>
    /// 第一次进入程序，数据的初始化。
    /// </summary>
    private void firstInit()
    {
        m_UserData = new UserData();
        // New data starts with IsFirst true, the sound flag false and volume 60.
        m_UserData.IsFirst = true;
        m_UserData.SoundVolume = 60;
        m_UserData.Levels = new Dictionary<string, UserLevelData>();
        m_UserData.Achievements = new List<int>(64);
        // One level is opened by default. With FixedNum, the first OpenLevelNum levels in config
        // order are opened; for example, 3 opens the first three.
        int num = 1;
        if (EXConfig.SP.Type == EXLevelAddType.FixedNum)
        {
            num = EXConfig.SP.OpenLevelNum;
        }

        List<LevelVo> levelVos = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        for (int i = 0; i < num; i++)
        {
            UserLevelData levelData = new UserLevelData();
            levelData.ID = levelVos[i].ID;
            levelData.Type = 1;

            m_UserData.Levels.Add(levelData.ID, levelData);
        }

        // Written at once, so the next launch loads this data instead of rebuilding it.
        exeSaveUserData();
    }

    /// <summary>
    /// 如果不是第一次进入程序，使用读档数据进行初始化
    /// </summary>
    private void createUserData()
    {
        string json = SXSaveData.SP.ReadData(m_DataName);
        
        m_UserData = LitJson.JsonMapper.ToObject<UserData>(json);

        // A true IsSound mutes music and sound; otherwise both use the saved volume.
        if (m_UserData.IsSound)
        {
            SXAudioManager.SP.MusicVolume = 0;
            SXAudioManager.SP.SoundVolume = 0;
        }
        else
        {
            SXAudioManager.SP.MusicVolume = m_UserData.SoundVolume;
            SXAudioManager.SP.SoundVolume = m_UserData.SoundVolume;
        }
    }

    /// <summary>
    /// 执行者 - 存储数据
    /// </summary>
    private void exeSaveUserData()
    {
        // Every save rewrites the whole data as one JSON string.
        string json = LitJson.JsonMapper.ToJson(m_UserData);
        SXSaveData.SP.WriteData(m_DataName, json);
    }
}
