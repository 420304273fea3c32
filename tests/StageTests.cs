/*
 * Drives level flows through the whole game: the stage select scene, entering a level from it, and
 * the win and lose panels that follow a LevelOver event. Each test moves between scenes with
 * Host.Frame and checks the active scene, the save, the panels shown and whether the rectangle
 * banner ad is up.
 */
using System.Linq;
using SolsaVia;
using SXPluginSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The stage scene, entering a level, and the level's end.</summary>
public class StageTests : GameTest
{
    [Fact]
    public void StageScene_ItemsShowLockAndSelect_LockedIgnoresClick_OpenOneEntersLevel()
    {
        Scenes["StageScene"] = StageScene();
        StartGame();
        UserData.ChangeLevelDataType("s1");
        SXSingleton<LevelManager>.SP.BackLevelScene();
        Host.Frame();
        // Sorting by LevelID puts s1 at index 0; s1 shows cleared (2) and selected, and the others
        // still show locked (0).
        NumStageItem[] items = UnityEngine.Object.FindObjectsOfType<NumStageItem>().OrderBy(item => item.LevelID).ToArray();
        Assert.Equal(new[] { 2, 0, 0, 0 }, items.Select(item => item.LockType));
        Assert.Equal(new[] { 1, 0, 0, 0 }, items.Select(item => item.SelectType));
        // The stage scene has already taken the pending unlock and win animations from the save.
        Assert.Empty(UserData.LevelLockAnimates);
        Assert.Null(UserData.CurLevelWinAnimate);

        Host.Frame(0.5f);
        // Half a second later the s2 item has played its unlock and shows as open.
        Assert.Equal(1, items[1].LockType);
        // s3 is still locked, so its click leaves the stage scene in place.
        items[2].OnPointerClick(new PointerEventData());
        Host.Frame();
        Assert.Equal("StageScene", ActiveScene);
        items[1].OnPointerClick(new PointerEventData());
        Host.Frame();
        Assert.Equal("s2", ActiveScene);
        Assert.Equal("s2", SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        Assert.NotNull(Find<GameUI>());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LevelWon_ClearsLevelAndShowsWinPanel_NextShowsGuidesThenEntersNextLevel(bool sawLevel1Guide)
    {
        WatchAds();
        StartGame();
        // Either value gives the same result; each Next shows the guide for the level it enters.
        UserData.Islevel1 = sawLevel1Guide;
        LoadLevel("s1");
        Send(EXEvent.LevelOver, true);
        Assert.Equal(2, UserData.GetLevelData("s1").Type);
        GameWinPanel win = Find<GameWinPanel>();
        Assert.True(IsPlaying(win.audioClip));
        Assert.True(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));
        // Next marks the level 2 guide as seen and shows its panel before the scene changes on the
        // next frame, which also removes the banner.
        win.NextBtn.onClick.Invoke();
        Assert.True(UserData.Islevel2);
        Assert.NotNull(Find<Level2Panel>());
        Host.Frame();
        Assert.Equal("s2", ActiveScene);
        Assert.False(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));

        Send(EXEvent.LevelOver, true);
        Find<GameWinPanel>().NextBtn.onClick.Invoke();
        Assert.True(UserData.Islevel3);
        Assert.NotNull(Find<Level3Panel>());
        Host.Frame();
        Assert.Equal("s3", ActiveScene);
    }

    [Theory]
    [InlineData(true, "StageScene")]
    [InlineData(false, "s1")]
    public void WinPanel_HomeGoesToStages_ResetReplays(bool home, string scene)
    {
        StartGame();
        LoadLevel("s1");
        Send(EXEvent.LevelOver, true);
        GameWinPanel win = Find<GameWinPanel>();
        (home ? win.HomeBtn : win.ResetBtn).onClick.Invoke();
        Host.Frame();
        Assert.Equal(scene, ActiveScene);
        // Unity's overloaded equality reports a destroyed object as null, so the win panel is gone
        // after the scene change.
        Assert.True(win == null);
    }

    [Fact]
    public void LevelLost_ShowsLosePanel_TipHidesRectAdUntilTipPanelCloses_ResetReplays()
    {
        WatchAds();
        StartGame();
        LoadLevel("s1");
        Send(EXEvent.LevelOver, false);
        Assert.Equal(1, UserData.GetLevelData("s1").Type);
        GameLosePanel lose = Find<GameLosePanel>();
        Assert.True(IsPlaying(lose.audioClip));
        Assert.True(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));

        // Tip hides the banner while the tip panel is open; closing the panel hides it and brings
        // the banner back.
        lose.TipBtn.onClick.Invoke();
        Assert.False(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));
        TipPanel tip = Find<TipPanel>();
        tip.CloseView();
        Assert.False(tip.gameObject.activeSelf);
        Assert.True(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));

        lose.ResetBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("s1", ActiveScene);
        Assert.False(SXPluginSDKMgr.Banners.ContainsKey(EXADSManager.RectAdsID));

        // A second loss in the reloaded s1 shows a fresh lose panel, and Home goes to the stage
        // scene.
        Send(EXEvent.LevelOver, false);
        Find<GameLosePanel>().HomeBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("StageScene", ActiveScene);
    }
}
