// Replacement of the studio's framework UI components (the SX… components in the global namespace),
// written here from what the game calls.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SXButtonScale : Button
{
}

/// <summary>A click flips isDisable and raises onClick with the new value.</summary>
public class SXButtonToggle : MonoBehaviour, IPointerClickHandler
{
    public bool isDisable;

    public UnityEvent<bool> onClick = new UnityEvent<bool>();

    public void OnPointerClick(PointerEventData eventData)
    {
        isDisable = !isDisable;
        onClick.Invoke(isDisable);
    }
}

/// <summary>A scroll view of pages; Init shows the given page.</summary>
public class SXPageView : ScrollRect
{
    public int CurPage { get; private set; }

    public void Init(int page)
    {
        CurPage = page;
    }
}

/// <summary>Greys the Image on its object.</summary>
public class SXImageGray : MonoBehaviour
{
    private bool m_IsGray;

    public bool IsGray
    {
        get { return m_IsGray; }
        set
        {
            m_IsGray = value;
            GetComponent<Image>().color = value ? Color.gray : Color.white;
        }
    }
}

public class SXEventTriggerListener : MonoBehaviour, IPointerClickHandler
{
    public Action<GameObject, PointerEventData> OnClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
        {
            OnClick(gameObject, eventData);
        }
    }
}

/// <summary>Marks the UI canvas.</summary>
public class SXCanvasMatch : MonoBehaviour
{
}
