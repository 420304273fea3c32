/*
 * Checks start-up: the tables, save, music and panels that StartGame loads, the scene chosen on
 * first and later starts, behaviour when no SDK configs exist, the Escape binding, and the channel
 * config picked by name.
 */
using SolsaVia;
using SXChannel;
using SXPluginSDK;
using UnityEngine;
using Xunit;

/// <summary>Start-up, the first and later starts, the SDK start.</summary>
public class StartTests : GameTest
{
    [Fact]
    public void StartUp_RegistersEveryPanel_LoadsTablesAndSave_PlaysBgm1()
    {
        StartGame();
        Assert.True(IsPlaying(Resources.Load<AudioClip>("Audio/bgm1")));
        // The counts match the level and achievement tables; the other tables must at least hold
        // ID 1.
        Assert.Equal(4, SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists.Count);
        Assert.Equal(13, SXSingleton<AchievementVoCfgMgr>.SP.AchievementVoLists.Count);
        Assert.NotNull(SXSingleton<TipVoCfgMgr>.SP.GetConfig(1));
        Assert.NotNull(SXSingleton<AnswerVoCfgMgr>.SP.GetConfig(1));
        Assert.NotNull(SXSingleton<BagItemVoCfgMgr>.SP.GetConfig(1));
        Assert.NotNull(SXSingleton<BagItemCombineVoCfgMgr>.SP.GetConfig(1));
        Assert.Equal(1, UserData.GetLevelData("s1").Type);

        LoadLevel("s1");
        Assert.NotNull(GameObject.Find("GameUI(Clone)"));
        // Each UIShow must create a clone of its panel, which holds only if start-up registered
        // that panel.
        string[] ids = { EXUIConfig.BagPanel, EXUIConfig.GameWinPanel, EXUIConfig.GameLosePanel, EXUIConfig.BagItemPanel, EXUIConfig.TipPanel, EXUIConfig.SetUpPanel, EXUIConfig.AnswerPanel, WordGameUIConfig.Level1Panel, WordGameUIConfig.Level2Panel, WordGameUIConfig.Level3Panel, EXUIConfig.GuidePanel };
        foreach (string id in ids)
        {
            Send(SXUIEvent.UIShow, id);
            Assert.NotNull(GameObject.Find(id + "(Clone)"));
        }
    }

    [Fact]
    public void FirstStart_GoesToLevel0AndSavesIt_LaterStartGoesToWelcome()
    {
        StartGame();
        // The first start writes IsFirst false at once, so the restart after NewWorld reads it and
        // opens Welcome.
        Assert.Equal("Level0", ActiveScene);
        Assert.Contains("\"IsFirst\":false", SavedJson);

        NewWorld();
        StartGame();
        Assert.Equal("Welcome", ActiveScene);
    }

    [Fact]
    public void StartWithoutSdkConfigs_SkipsThem_AnalyticsForwardOnceAdapterSet()
    {
        StartGame();
        // Without SDK configs, no escape method is bound and a rewarded video reports not watched.
        Host.Frames(10);
        Assert.Null(SXDirector.EscapeButtonMethod);
        bool? watched = null;
        EXADSManager.ShowRewardedVideo(result => watched = result);
        Assert.False(watched);

        // An event sent before EXAnalysis.Init is dropped, so only level_win reaches the analytics
        // plugin.
        EXAnalysis.CustomEvent("dropped", null);
        EXAnalysis.Init(new EXAnalysisAdpater());
        EXAnalysis.CustomEvent("level_win", null);
        Assert.Equal("level_win", Assert.Single(SXPluginSDKMgr.SXAnalysisPlugin.Events).Key);
    }

    [Fact]
    public void Escape_CallsTheBoundMethod()
    {
        StartGame();
        int calls = 0;
        SXDirector.EscapeButtonMethod += () => calls++;
        Host.Frame();
        Assert.Equal(0, calls);
        // The bound method runs only on the frame with Escape pressed, not on plain frames.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, calls);
    }

    [Theory]
    [InlineData("oppo", "Configs/ChannelOppoCfg")]
    [InlineData("some-store", "Configs/ChannelDefualtCfg")]
    public void Channel_ConfigChosenByName_DefaultForUnknown(string channel, string cfgName)
    {
        // The name is set before start; a known name picks its own config, an unknown one the
        // default config.
        ChannelManager.ChannelName = channel;
        StartGame();
        Assert.Equal(cfgName, SXSingleton<ChannelManager>.SP.CfgName);
    }
}
