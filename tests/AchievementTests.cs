using System.Linq;
using HutongGames.PlayMaker;
using SolsaVia;
using UnityEngine;
using Xunit;

/// <summary>The Welcome screen, achievements, stars and the bag background.</summary>
public class AchievementTests : GameTest
{
    /// <summary>
    /// The returned object is the template that GameTest's sceneLoaded handler copies each time a
    /// scene named Welcome loads.
    /// </summary>
    private static GameObject WelcomeScene()
    {
        Welcome welcome = Host.Prefab<Welcome>("Scenes/Welcome");
        welcome.gameObject.AddComponent<SXCanvasMatch>();
        return welcome.gameObject;
    }

    private void StartAtWelcome()
    {
        // The template must be in Scenes before LoadScene runs, because the handler looks the name
        // up at load time.
        Scenes["Welcome"] = WelcomeScene();
        StartGame();
        SXDirector.SP.LoadScene("Welcome");
        Host.Frames(2);
    }

    [Fact]
    public void Welcome_SoundToggleMutesAndSaves_PopupAddedOnce_StartAndOpen()
    {
        StartAtWelcome();
        SXButtonToggle toggle = Find<SXButtonToggle>();
        Assert.False(toggle.isDisable);
        // Clicks pass null pointer data, so the toggle works without it.
        toggle.OnPointerClick(null);
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.Equal(0, SXAudioManager.SP.SoundVolume);
        Assert.Contains("\"SoundVolume\":0,\"IsSound\":true", SavedJson);
        toggle.OnPointerClick(null);
        // The second click brings music back to 60 and the save follows, going from SoundVolume 0
        // to 60.
        Assert.Equal(60, SXAudioManager.SP.MusicVolume);
        Assert.Contains("\"SoundVolume\":60,\"IsSound\":false", SavedJson);

        Welcome welcome = Find<Welcome>();
        Assert.Same(welcome.transform, Find<AchievementCard>().transform.parent);
        // A second Welcome copy plus a frame still leaves one AchievementCard, so the popup is
        // created once and not once per Welcome.
        Object.Instantiate(Scenes["Welcome"]);
        Host.Frame();
        Assert.Single(Object.FindObjectsOfType<AchievementCard>());

        // Each button's scene change is applied only on the following frame, so a frame comes
        // before each check.
        welcome.ClickStart();
        Host.Frame();
        Assert.Equal("StageScene", ActiveScene);
        welcome.ClickOpen();
        Host.Frame();
        Assert.Equal("Level0", ActiveScene);
    }

    [Fact]
    public void AchievementAction_RecordedAndSavedOnce_PopupShowsItOnce()
    {
        StartAtWelcome();
        // The popup's card is a private field, read through Field.
        GameObject popup = Field<GameObject>(Find<AchievementCard>(), "m_Card");
        Assert.False(popup.activeSelf);
        EXAchievement action = new EXAchievement { AchievementID = new FsmInt { Value = 118002 } };
        // OnEnter records the id, writes the save and finishes within the same call; the popup
        // only appears on the next frame and is hidden again once a 3-second frame has passed.
        action.OnEnter();
        Assert.True(action.Finished);
        Assert.Contains("\"Achievements\":[118002]", SavedJson);
        Host.Frame();
        Assert.True(popup.activeSelf);
        Host.Frame(3f);
        Assert.False(popup.activeSelf);

        // Sending the same id again shows no popup and leaves a single 118002 in the saved list,
        // so a reached achievement is not recorded twice.
        new EXAchievement { AchievementID = new FsmInt { Value = 118002 } }.OnEnter();
        Host.Frame();
        Assert.False(popup.activeSelf);
        Assert.Contains("\"Achievements\":[118002]", SavedJson);
    }

    [Fact]
    public void AchievementScene_PagesOf12_ReachedShowPictures_BackToStages()
    {
        Scenes["StageScene"] = StageScene();
        Scenes["AchievementScene"] = Host.Prefab<AchievementScene>("Scenes/AchievementScene").gameObject;
        StartGame();
        // The achievement is reached while still on the stage scene, before the achievement screen
        // is built.
        Send(EXEvent.Achievement, 118013);
        SXSingleton<LevelManager>.SP.BackLevelScene();
        Host.Frame();
        Find<CardStageScene>().ClickAchievement();
        Host.Frame();
        Assert.Equal("AchievementScene", ActiveScene);

        SXPageView pageView = Find<SXPageView>();
        Assert.Equal(0, pageView.CurPage);
        Transform pages = pageView.content;
        // Thirteen items split into pages of 12 give 12 on the first page and 1 on the second.
        Assert.Equal(new[] { 12, 1 }, new[] { pages.GetChild(0).childCount, pages.GetChild(1).childCount });
        AchievementItem first = pages.GetChild(0).GetChild(0).GetComponent<AchievementItem>();
        AchievementItem last = pages.GetChild(1).GetChild(0).GetComponent<AchievementItem>();
        // Only 118013 was reached; with the table sorted by ID the lone second-page item is the
        // thirteenth, so it shows its picture while the first shows m_None.
        Assert.True(Field<GameObject>(first, "m_None").activeSelf);
        Assert.False(Field<GameObject>(first, "m_Pic").activeSelf);
        Assert.True(Field<GameObject>(last, "m_Pic").activeSelf);

        Find<AchievementScene>().ClickBack();
        Host.Frame();
        Assert.Equal("StageScene", ActiveScene);
    }

    [Fact]
    public void AchievementTable_SortedByIDAndGroupedByLevel_UnreadableTextFails()
    {
        AchievementVoCfgMgr table = new AchievementVoCfgMgr();
        // IDs given as 3, 1, 2 come back as 1, 2, 3, and level b's group keeps that order as 2, 3.
        Assert.True(table.Init(new TextAsset("[{\"ID\":3,\"Level\":\"b\"},{\"ID\":1,\"Level\":\"a\"},{\"ID\":2,\"Level\":\"b\"}]")));
        Assert.Equal(new[] { 1, 2, 3 }, table.AchievementVoLists.Select(vo => vo.ID));
        Assert.Equal(new[] { 2, 3 }, table.GetGroup("b").Select(vo => vo.ID));
        // A level with no entries gives null, not an empty group, and text that is not JSON or a
        // null asset makes Init return false.
        Assert.Null(table.GetGroup("c"));
        Assert.False(new AchievementVoCfgMgr().Init(new TextAsset("not json")));
        Assert.False(new AchievementVoCfgMgr().Init(null));
    }

    [Fact]
    public void Stars_AddUpReachedAchievements_BagBackgroundByStars()
    {
        StartGame();
        LoadLevel("s1");
        Send(SXUIEvent.UIShow, EXUIConfig.BagPanel);
        Host.Frame();
        BagPanel bag = Find<BagPanel>();
        // With no stars the bag's background is its qt sprite.
        Assert.Same(bag.qt, bag.bg.sprite);

        for (int id = 118001; id <= 118013; id++)
        {
            // Reaching all 13 achievements from 118001 to 118013 adds up to 25 stars.
            Send(EXEvent.Achievement, id);
        }
        Assert.Equal(25, UserData.getStarNum());
        // The panel is destroyed rather than hidden so that a new BagPanel is built, and Find has
        // to look it up again.
        Send(SXUIEvent.UIDestory, EXUIConfig.BagPanel);
        Send(SXUIEvent.UIShow, EXUIConfig.BagPanel);
        Host.Frame();
        bag = Find<BagPanel>();
        Assert.Same(bag.by, bag.bg.sprite);
    }
}
