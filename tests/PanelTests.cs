/*
 * Tests the in-level GameUI and the panels shown through SXUIEvent messages with EXUIConfig ids.
 * Most tests start the game, load a level, open a panel by Send or by a button, and check its
 * parent, what its buttons change in the level data and the saved JSON, and which scene is active
 * after a frame. Rewarded-ad buttons are pressed once before WatchAds installs an adapter and
 * again after, to show that nothing unlocks without ads. Panels are found by type, and found again
 * after a scene change.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game UI, the set-up, tip, answer, bag item and guide panels.</summary>
public class PanelTests : GameTest
{
    [Fact]
    public void GameUI_ParentsPanels_LightsTipButton_MenuTipAndLevelButtons()
    {
        StartGame();
        // s1's level data is changed before s2 is loaded; from s2 PreStage leads to s1, from s1
        // NextStage leads back to s2, and from s2 NextStage leads to StageScene.
        UserData.ChangeLevelDataType("s1");
        LoadLevel("s2");
        GameUI ui = Find<GameUI>();
        ui.MenuBtn.onClick.Invoke();
        SetUpPanel setUp = Find<SetUpPanel>();
        Assert.Same(ui.transform, setUp.transform.parent);
        // Hiding and showing again gives back the same SetUpPanel object, so a hidden panel is
        // reused, not rebuilt.
        Send(SXUIEvent.UIHide, EXUIConfig.SetUpPanel);
        Send(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        Assert.Same(setUp, Find<SetUpPanel>());

        Assert.NotSame(ui.TipLight, ui.TipBtn.GetComponent<Image>().sprite);
        UserData.ChangeLevelDataTip("s2");
        // Marking s2's tip lights the button at once, with no frame needed.
        Assert.Same(ui.TipLight, ui.TipBtn.GetComponent<Image>().sprite);
        ui.TipBtn.onClick.Invoke();
        Assert.Same(ui.transform, Find<TipPanel>().transform.parent);

        ui.PreStageBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("s1", ActiveScene);
        Find<GameUI>().NextStageBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("s2", ActiveScene);
        // The scene change replaced the GameUI, and the new one also shows the lit tip because it
        // reads the level data again.
        ui = Find<GameUI>();
        Assert.Same(ui.TipLight, ui.TipBtn.GetComponent<Image>().sprite);
        ui.NextStageBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("StageScene", ActiveScene);
    }

    [Fact]
    public void SetUpPanel_VolumeSavedOnHide_HelpReplayAndHome()
    {
        StartGame();
        LoadLevel("s1");
        Send(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        SetUpPanel panel = Find<SetUpPanel>();
        // The saved volume of 60 shows on the slider as 0.6, that is 60 / 100.
        Assert.Equal(0.6f, panel.SoundSlider.value, 3);
        panel.SoundSlider.value = 0f;
        // Moving the slider to 0 mutes music and disables the toggle at once, but the save keeps
        // 60 until the panel is hidden.
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.True(panel.SoundToggle.isDisable);
        Assert.Contains("\"SoundVolume\":60,\"IsSound\":false", SavedJson);
        Send(SXUIEvent.UIHide, EXUIConfig.SetUpPanel);
        Assert.Contains("\"SoundVolume\":0,\"IsSound\":true", SavedJson);

        panel.HelpBtn.onClick.Invoke();
        Assert.NotNull(Find<GuidePanel>());
        panel.ReplayBtn.onClick.Invoke();
        Host.Frame();
        Assert.Equal("s1", ActiveScene);
        // The replay reload destroyed the old panel, so it compares equal to null.
        Assert.True(panel == null);

        // A BackGroundLayer with a zrj_stage30 child is set up and bgm2 played before pressing
        // Home.
        GameObject background = new GameObject("BackGroundLayer");
        new GameObject("zrj_stage30").transform.SetParent(background.transform);
        SXAudioManager.SP.PlayMusic("bgm2");
        Send(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        Find<SetUpPanel>().HomeBtn.onClick.Invoke();
        // Home switches the music to Audio/bgm1 at once, and the Welcome scene loads only on the
        // next frame.
        Assert.True(IsPlaying(Resources.Load<AudioClip>("Audio/bgm1")));
        Host.Frame();
        Assert.Equal("Welcome", ActiveScene);
    }

    [Fact]
    public void SetUpPanelAnswer_RewardedVideoUnlocksTipFirstThenAnswer()
    {
        StartGame();
        LoadLevel("s1");
        Send(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        SetUpPanel panel = Find<SetUpPanel>();
        panel.AnswerBtn.onClick.Invoke();
        // Without an ads adapter the answer button unlocks nothing.
        Assert.False(UserData.GetLevelData("s1").IsTip);

        WatchAds();
        panel.AnswerBtn.onClick.Invoke();
        // With ads, the first press unlocks only the tip, hides the set-up panel and opens the
        // TipPanel.
        Assert.True(UserData.GetLevelData("s1").IsTip);
        Assert.False(UserData.GetLevelData("s1").IsAnswer);
        Assert.False(panel.gameObject.activeSelf);
        Assert.NotNull(Find<TipPanel>());
        Send(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        // After the panel is shown again, a second press unlocks the answer and opens the
        // AnswerPanel.
        panel.AnswerBtn.onClick.Invoke();
        Assert.True(UserData.GetLevelData("s1").IsAnswer);
        Assert.NotNull(Find<AnswerPanel>());
    }

    [Fact]
    public void TipPanel_WatchedVideoUnlocksTipThenAnswer_AnswerPanelSteps()
    {
        StartGame();
        LoadLevel("s1");
        Send(SXUIEvent.UIShow, EXUIConfig.TipPanel);
        TipPanel tip = Find<TipPanel>();
        tip.getTipBtn.onClick.Invoke();
        Assert.False(tip.tipBox.activeSelf);
        // Without ads the tip box stays hidden, and the answer button stays disabled until the tip
        // is unlocked.
        Assert.False(tip.getAnswerBtn.interactable);

        WatchAds();
        tip.getTipBtn.onClick.Invoke();
        Assert.True(tip.tipBox.activeSelf);
        Assert.Equal(SXSingleton<TipVoCfgMgr>.SP.GetConfig(1).GetLang(Application.systemLanguage), tip.tipTxt.text);
        Assert.True(tip.getAnswerBtn.interactable);
        // The tip's unlock is written to the save right away.
        Assert.Contains("\"IsTip\":true", SavedJson);

        tip.getAnswerBtn.onClick.Invoke();
        Assert.Contains("\"IsAnswer\":true", SavedJson);
        Assert.False(tip.gameObject.activeSelf);
        AnswerPanel answer = Find<AnswerPanel>();
        // Pressing Pre on the first step stays there; two Next presses stop on steps[1] with Next
        // disabled, so this answer ends at its second step.
        var steps = SXSingleton<AnswerVoCfgMgr>.SP.GetConfig(1).Steps;
        answer.PreBtn.onClick.Invoke();
        Assert.Equal(steps[0].GetLang(Application.systemLanguage), answer.TipText.text);
        answer.NextBtn.onClick.Invoke();
        answer.NextBtn.onClick.Invoke();
        Assert.Equal(steps[1].GetLang(Application.systemLanguage), answer.TipText.text);
        Assert.False(answer.NextBtn.interactable);
        answer.PreBtn.onClick.Invoke();
        Assert.Equal(steps[0].GetLang(Application.systemLanguage), answer.TipText.text);
    }

    [Fact]
    public void Texts_ChineseForTheChineseLanguages_EnglishOtherwise()
    {
        TipVo tip = new TipVo { CN = "提示", EN = "tip" };
        // Both Chinese variants take the CN text, checked here with ChineseTraditional; English
        // takes EN.
        Assert.Equal("提示", tip.GetLang(SystemLanguage.ChineseTraditional));
        Assert.Equal("tip", tip.GetLang(SystemLanguage.English));
    }

    [Fact]
    public void BagItemPanel_ShowsTheItemAndItsSound_OkHides()
    {
        StartGame();
        LoadLevel("s1");
        Sprite item = new Sprite();
        // The sprite is passed as an extra argument to UIShow and shown as the item image, and the
        // panel plays its own clip.
        Send(SXUIEvent.UIShow, EXUIConfig.BagItemPanel, item);
        BagItemPanel panel = Find<BagItemPanel>();
        Assert.Same(item, panel.itemImg.sprite);
        Assert.True(IsPlaying(panel.audioClip));
        panel.okBtn.onClick.Invoke();
        Assert.False(panel.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(WordGameUIConfig.Level1Panel, "zz1")]
    [InlineData(WordGameUIConfig.Level3Panel, "zz3")]
    public void GuidePanels_HideGuidePanel_SwapHandAndCircleAt2sThen4s(string id, string cover)
    {
        // Runs once for each guide panel id, with cover naming the object that panel hides at the
        // end.
        StartGame();
        LoadLevel("s1");
        Send(SXUIEvent.UIShow, EXUIConfig.GuidePanel);
        GuidePanel guide = Find<GuidePanel>();
        Send(SXUIEvent.UIShow, id);
        Assert.False(guide.gameObject.activeSelf);
        // The panel is found by the name its clone gets, and its hand and circle objects are
        // private fields read through Field.
        Component panel = GameObject.Find(id + "(Clone)").GetComponent<SXUIBaseView>();
        Host.Frame();
        // Frame times add up to 1, then 2.5, then 4.5 seconds; the first swap happens between 1
        // and 2.5 seconds and the second between 2.5 and 4.5.
        Host.Frame(1f);
        Assert.True(Field<GameObject>(panel, "hand3").activeSelf);
        Host.Frame(1.5f);
        Assert.False(Field<GameObject>(panel, "hand3").activeSelf);
        Assert.True(Field<GameObject>(panel, "quan4").activeSelf);
        Assert.False(Field<GameObject>(panel, "hand1").activeSelf);
        Host.Frame(2f);
        Assert.True(Field<GameObject>(panel, "hand1").activeSelf);
        Assert.True(Field<GameObject>(panel, "quan1").activeSelf);
        Assert.False(Field<GameObject>(panel, "hand4").activeSelf);
        Assert.False(Field<GameObject>(panel, cover).activeSelf);
    }
}
