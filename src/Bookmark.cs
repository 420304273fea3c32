/*
 * Clickable stage item that shows a level number and is greyed, ignoring raycasts, while its lock
 * type is 0. InitData stores the level ID and lock type and then refreshes the look; the LockType
 * setter refreshes it only when the value actually changes. Clicks are passed to the inherited
 * OnSelectedHanld callback unless the lock type is 0, 11 or 12.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 书签分类
/// </summary>
public class Bookmark : StageItem
{
    //图片
    [SerializeField] private Image m_Image;
    //事件监听
    [SerializeField] private SXEventTriggerListener m_Listener;
    //页数文本
    [SerializeField] private Text m_NumTxt;
    
    public Image pass;
    public Image lockimg;
    /// <summary>
    /// 图片灰度组建
    /// </summary>
    private SXImageGray m_ImageGray;

    private void Start()
    {
        // The click handler is attached in Start, so clicks arriving before Start are not
        // forwarded.
        m_Listener.OnClick += onClickItem;
    }

    public override void  InitData(string levelID, int levelNum, int lockType)
    {
        m_levelID = levelID;
        // Concatenating with an empty string turns the int into its decimal text.
        m_NumTxt.text = levelNum + "";
        m_lockType = lockType;
        // updateLock is called here directly because InitData writes the field itself and skips
        // the setter's change check.
        updateLock();
    }

    private void onClickItem(GameObject go, PointerEventData eventData)
    {
        // Types 11 and 12 swallow the click just like 0, but updateLock does not grey them, so
        // they look active while doing nothing.
        if (0 == m_lockType||11==m_lockType||12==m_lockType )
        {
            return;
        }

        if (OnSelectedHanld != null)
        {
            OnSelectedHanld(this);
        }
    }

    public override string LevelID
    {
        get
        {
            return m_levelID;
        }
    }

    public override int LockType
    {
        get
        {
            return m_lockType;
        }
        set
        {
            if (m_lockType == value)
            {
                return;
            }

            m_lockType = value;
            updateLock();
        }
    }

    public override int SelectType
    {
        get
        {
            return m_selectType;
        }
        set
        {
            if (m_selectType == value)
            {
                return;
            }

            m_selectType = value;
        }
    }

    private void updateLock()
    {
        // Only 0 counts as locked for display; any other value, including 11 and 12, is shown in
        // full colour and takes raycasts.
        switch (m_lockType)
        {
            case 0:
                m_Image.raycastTarget = false;
                ImageGray.IsGray = true;
                break;
            default:
                m_Image.raycastTarget = true;
                ImageGray.IsGray = false;
                break;
        }
    }

    /// <summary>
    /// Fetches the SXImageGray on m_Image the first time it is read and caches it, so the first
    /// InitData call performs the lookup.
    /// </summary>
    private SXImageGray ImageGray
    {
        get
        {
            if (null == m_ImageGray)
            {
                m_ImageGray = m_Image.GetComponent<SXImageGray>();
            }
            return m_ImageGray;
        }
    }
}
