/*
 * Title screen: hides the banner ad, syncs the sound toggle with saved data, adds the achievement
 * popup once, and loads either StageScene or Level0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using SXChannel;

public class Welcome : MonoBehaviour
{
    [SerializeField]
    private SXButtonToggle m_SoundToggle;

    private void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        // The toggle's disabled state mirrors the saved mute flag IsSound.
        m_SoundToggle.isDisable = SolsaVia.SXSingleton<EXUserDataManager>.SP.IsSound;
        m_SoundToggle.onClick.AddListener(onClickSound);

        // The popup is parented to the first SXCanvasMatch found; if there is none, canvases[0]
        // throws.
        var canvases = new List<SXCanvasMatch>();
        canvases.AddRange(GameObject.FindObjectsOfType<SXCanvasMatch>());
        List<AchievementCard> ls = new List<AchievementCard>();
        ls.AddRange(GameObject.FindObjectsOfType<AchievementCard>());
        // The popup is made only when no AchievementCard exists, so reopening this scene while one
        // is present adds no second copy.
        if (ls.Count == 0)
        {
            Debug.Log("添加成就弹窗");
            Instantiate<GameObject>(Resources.Load<GameObject>("AchievementLayout"), canvases[0].transform);
        }

    }

    public void ClickStart()
    {
        SolsaVia.SXDirector.SP.LoadScene("StageScene");

        
    }

    public void ClickOpen()
    {
        SolsaVia.SXDirector.SP.LoadScene("Level0");
    }

    private void onClickSound(bool b)
    {
        //改变容器数据
        SolsaVia.SXSingleton<EXUserDataManager>.SP.IsSound = b;
        // Muting uses 0; unmuting restores 60, the default volume for new save data.
        int volume = b ? 0 : 60;
        SolsaVia.SXAudioManager.SP.MusicVolume = volume;
        SolsaVia.SXAudioManager.SP.SoundVolume = volume;
        SolsaVia.SXSingleton<EXUserDataManager>.SP.SoundVolume = volume;
        // The sound setters do not save, so the data is saved here.
        SolsaVia.SXSingleton<SolsaVia.SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
