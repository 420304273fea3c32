/*
 * Drives the settings panel. created wires the slider and buttons, and showed loads the saved
 * sound state and pops Box in. Moving the slider applies the volume at once and sets m_soundDirty,
 * so a later hide or destroy asks for user data to be saved. The answer button plays a rewarded
 * video; on success it grants the level tip and opens TipPanel if no tip is owned yet, and
 * otherwise grants and shows the answer.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;

/// <summary>
/// 游戏设置面板
/// </summary>
public class SetUpPanelCtrl : SolsaVia.SXUICtrlTemplate<SetUpPanel>
{
    //是否音量改变了
    private bool m_soundDirty;
    //当前音量值
    private int m_volume;

    public SetUpPanelCtrl(SolsaVia.SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();
        m_view.SoundSlider.onValueChanged.AddListener(onSoundValueChanged);
        m_view.ReplayBtn.onClick.AddListener(onClickReplay);
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.HelpBtn.onClick.AddListener(onClickHelp);
        m_view.AnswerBtn.onClick.AddListener(onClickAnswer);
        m_view.RateBtn.onClick.AddListener(onClickRate);
    }

    protected override void showed()
    {
        base.showed();
        // The flag is cleared before the slider is set. Setting Slider.value raises onValueChanged
        // whenever the value differs, and that runs onSoundValueChanged and sets the flag again.
        // The stored 0-100 volume is divided by 100 for the 0-1 slider, so 75 becomes 0.75.
        m_soundDirty = false;
        //更新音乐值
        m_view.SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        //更新音乐滑动值
        m_view.SoundSlider.value = SXSingleton<EXUserDataManager>.SP.SoundVolume / 100f;
        // Box starts at zero scale and tweens to full size over 0.3 seconds with the overshooting
        // OutBack ease.
        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void hided()
    {
        base.hided();
        // Nothing clears m_soundDirty here, so a hide followed by a destroy requests the save
        // twice.
        if (m_soundDirty)
        {
            updateUserData();
        }
    }

    protected override void destoryed()
    {
        base.destoryed();
        if (m_soundDirty)
        {
            updateUserData();
        }
    }

  

    void onClickRate()
    {
      
    }
    
    /// <summary>
    /// 显示答案
    /// </summary>
    private void onShowAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.AnswerPanel);
    }
    
    /// <summary>
    /// 点击查看答案
    /// </summary>
    private void onClickAnswer()
    {
        // The reward callback receives the video result as a bool in args[0].
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onTipHandle);
    }
    
    private void onTipHandle(string tag, object[] args)
    {
        // A false result changes nothing. On success, the first reward for a level buys only the
        // tip and opens TipPanel. A later reward buys the answer and opens AnswerPanel. Either
        // way, this panel hides.
        if ((bool)args[0])
        {
            LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
            UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(vo.ID);
            if (!data.IsTip)
            {
                SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(vo.ID);
                // The flag is also set on the data object fetched above before TipPanel opens.
                data.IsTip = true;
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow,EXUIConfig.TipPanel);
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide,m_uivo.UIID);
                return;
            }
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(vo.ID);
            data.IsAnswer = true;
            onShowAnswer();
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide,m_uivo.UIID);
        }
    }
    
    /// <summary>
    /// 点击帮助
    /// </summary>
    private void onClickHelp()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow,EXUIConfig.GuidePanel);
    }
    
    /// <summary>
    /// 点击返回主页
    /// </summary>
    private void onClickHome()
    {
        // Reads the first child of the object named BackGroundLayer. When that child is
        // zrj_stage30, the music switches from bgm2 back to bgm1 before Welcome loads.
        if (GameObject.Find("BackGroundLayer").transform.GetChild(0).name=="zrj_stage30")
        {
            SXAudioManager.SP.StopMusic("bgm2" );
            SXAudioManager.SP.PlayMusic("bgm1" );
        }

        SXDirector.SP.LoadScene("Welcome");
    }

    /// <summary>
    /// 重玩游戏-点击
    /// </summary>
    private void onClickReplay()
    {
        SXSingleton<LevelManager>.SP.ResetLevel();
    }

    /// <summary>
    /// 声音改变
    /// </summary>
    /// <param name="num"></param>
    private void onSoundValueChanged(float num)
    {
        m_soundDirty = true;
        // The 0-1 slider value becomes an int from 0 to 100, truncated, so 0.756 gives 75. The
        // same number goes to the music volume and the saved SoundVolume.
        m_volume = (int)(num * 100);
        SXAudioManager.SP.MusicVolume = m_volume;
        // isDisable and IsSound both become true only at volume 0, which matches showed copying
        // IsSound into isDisable.
        m_view.SoundToggle.isDisable = m_volume > 0 ? false : true;
        SXSingleton<EXUserDataManager>.SP.SoundVolume = m_volume;
        SXSingleton<EXUserDataManager>.SP.IsSound = m_volume > 0 ? false : true;
    }

    private void updateUserData()
    {
   
        // Asks SXExecuteMgr to run the handler tagged SaveUserData.
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
