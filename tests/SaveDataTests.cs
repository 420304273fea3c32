/*
 * Checks the save kept by UserData: which levels exist after a first start in each EXConfig mode,
 * how clearing a level opens another and queues its unlock animation, and that tip, answer, flag
 * and volume values survive a restart. InitSave builds the save without starting scenes so a test
 * can pick the mode, and SavedJson shows what was written.
 */
using SolsaVia;
using UnityEngine;
using Xunit;

/// <summary>The save, and how clearing levels opens more in each EXConfig mode.</summary>
public class SaveDataTests : GameTest
{
    /// <summary>Launch's order (configs, then the save), with the level mode set once EXConfig has loaded.</summary>
    private static void InitSave(EXLevelAddType type)
    {
        // The level mode is set only after EXConfig.SP.Init, and the level table is loaded before
        // UserData.Init builds the save.
        EXConfig.SP.Init();
        EXConfig.SP.Type = type;
        SXSingleton<SXExecuteMgr>.SP.Init(EXExecuteTag.TagMaxNum);
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/LevelCfg"));
        UserData.Init();
    }

    [Theory]
    [InlineData(EXLevelAddType.NextLevel, 1)]
    [InlineData(EXLevelAddType.FixedNum, 2)]
    public void FirstStart_OpensLevelsByMode_AndWritesTheSave(EXLevelAddType type, int open)
    {
        InitSave(type);
        for (int i = 0; i < 4; i++)
        {
            // Level s(i+1) exists only when i < open; with FixedNum, open is 2, so s1 and s2 are
            // present and s3 and s4 are null.
            Assert.Equal(i < open, UserData.GetLevelData("s" + (i + 1)) != null);
        }
        Assert.Contains("\"s1\":{", SavedJson);
    }

    [Fact]
    public void ClearingLevels_NextLevelMode_UnlocksNextIDOnce_LastUnlocksNothing()
    {
        StartGame();
        UserData.ChangeLevelDataType("s1");
        Assert.Equal(2, UserData.GetLevelData("s1").Type);
        Assert.Equal(1, UserData.GetLevelData("s2").Type);
        Assert.Equal(new[] { "s2" }, UserData.LevelLockAnimates);
        Assert.Equal("s1", UserData.CurLevelWinAnimate);
        Assert.Contains("\"s2\":{\"ID\":\"s2\",\"Type\":1", SavedJson);

        // Clearing s1 again opens nothing new: the animate list still holds only s2, and s3 stays
        // absent.
        UserData.ChangeLevelDataType("s1");
        Assert.Equal(new[] { "s2" }, UserData.LevelLockAnimates);
        Assert.Null(UserData.GetLevelData("s3"));

        UserData.ChangeLevelDataType("s2");
        UserData.ChangeLevelDataType("s3");
        UserData.ChangeLevelDataType("s4");
        // s4 is the last level, so clearing it queues no unlock but still records it as the level
        // just won.
        Assert.Empty(UserData.LevelLockAnimates);
        Assert.Equal("s4", UserData.CurLevelWinAnimate);
        Assert.Contains("\"s4\":{\"ID\":\"s4\",\"Type\":2", SavedJson);
    }

    [Fact]
    public void ClearingLevels_FixedNumMode_UnlocksFirstLockedLevelInTableOrder()
    {
        InitSave(EXLevelAddType.FixedNum);
        // s1 and s2 are already open, so clearing s2 opens s3, the first locked level in table
        // order.
        UserData.ChangeLevelDataType("s2");
        Assert.Equal(1, UserData.GetLevelData("s3").Type);
        Assert.Equal(new[] { "s3" }, UserData.LevelLockAnimates);

        UserData.ChangeLevelDataType("s1");
        Assert.Equal(1, UserData.GetLevelData("s4").Type);
        // With all four levels open, clearing s3 leaves the list holding s4.
        UserData.ChangeLevelDataType("s3");
        Assert.Equal(new[] { "s4" }, UserData.LevelLockAnimates);
    }

    [Fact]
    public void TipAnswerFlagsLatchesAndSound_AreSavedAndReadBack()
    {
        StartGame();
        var updates = Listen(EXEvent.EXUI_GameUI_UpdateTipBtn);
        UserData.GetLevelData("s1").IsTip = true;
        // Setting IsTip directly does not stick; ChangeLevelDataTip marks the tip instead.
        Assert.False(UserData.GetLevelData("s1").IsTip);
        UserData.ChangeLevelDataTip("s1");
        UserData.ChangeLevelDataAnswer("s1");
        UserData.ChangeLevelDataTip("s4");
        // Three calls send two tip-button updates, because s4 is not in the save and its call
        // sends none.
        Assert.Equal(2, updates.Count);

        UserData.SoundVolume = 0;
        Assert.True(UserData.IsSound);
        UserData.IsGuide = true;
        // The guide and level flags latch: setting one false after true is undone on reload, as
        // the asserts below show.
        UserData.IsGuide = false;
        UserData.Islevel1 = true;
        UserData.Islevel2 = true;
        UserData.Islevel3 = true;
        UserData.Islevel3 = false;

        NewWorld();
        StartGame();
        Assert.True(UserData.GetLevelData("s1").IsTip);
        Assert.True(UserData.GetLevelData("s1").IsAnswer);
        Assert.True(UserData.IsGuide && UserData.Islevel1 && UserData.Islevel2 && UserData.Islevel3);
        Assert.False(UserData.IsFrist);
        Assert.True(UserData.IsSound);
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.Equal(0, SXAudioManager.SP.SoundVolume);
    }
}
