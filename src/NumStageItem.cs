/*
 * Numbered button for one level in the stage list. Lock type 0 means locked: grey number, no
 * selection mark, and clicks are ignored; any other value means unlocked. Select type 1 shows the
 * selected color and mark, and 0 shows the normal look. Setters redraw only on a real change, and
 * clicks on unlocked items call OnSelectedHanld with this item.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NumStageItem : StageItem, IPointerClickHandler
{
    [SerializeField]
    private Text m_NumTxt;

    [SerializeField]
    private Image m_SelectedImg;

    [SerializeField]
    private Color m_NormaledColor;

    [SerializeField]
    private Color m_SelectedColor;

    [SerializeField]
    private Color m_DisableColor;

    void Start()
    {

    }

    public override void InitData(string levelID, int levelNum, int lockType)
    {
        m_levelID = levelID;
        // The item is labelled with the number passed in, not with its level ID.
        m_NumTxt.text = "" + levelNum;
        m_lockType = lockType;

        // Lock is applied after selection, so a locked item ends up grey whatever its select
        // state.
        updateSelected();
        updateLock();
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
            updateSelected();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_lockType == 0)
        {
            return;
        }
        // Nothing happens when no listener is set.
        if (OnSelectedHanld != null)
        {
            OnSelectedHanld(this);
        }
    }

    private void updateLock()
    {
        switch (m_lockType)
        {
            case 0: m_NumTxt.color = m_DisableColor; break;
            default: m_NumTxt.color = m_NormaledColor; break;
        }
        // A locked item shows no selection; an unlocked one shows its select state again.
        m_SelectedImg.enabled = false;
        if (m_lockType != 0)
        {
            updateSelected();
        }
    }

    private void updateSelected()
    {
        // A select type other than 0 or 1 leaves the look unchanged.
        switch (m_selectType)
        {
            case 0:
                m_NumTxt.color = m_NormaledColor;
                m_SelectedImg.enabled = false;
                break;

            case 1:
                m_NumTxt.color = m_SelectedColor;
                m_SelectedImg.enabled = true;
                break;
        }
    }
}
