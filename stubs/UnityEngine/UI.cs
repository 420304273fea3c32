// Stand-in for the engine's UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems API, not the real engine.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Listeners added at run time only: a copied object's events start empty.
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public bool raycastTarget { get; set; } = true;
    }

    public class Image : Graphic
    {
        [field: SerializeField] public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        [field: SerializeField] public string text { get; set; } = "";

        // A fixed 10 units per character.
        public float preferredWidth => (text?.Length ?? 0) * 10f;
    }

    public class Selectable : Behaviour
    {
        [field: SerializeField] public bool interactable { get; set; } = true;
    }

    /// <summary>
    /// Nothing here fires onClick but a direct Invoke, while Unity's Button invokes it on a pointer
    /// click or submit while it is interactable and active.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        [field: SerializeField] public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_Min, m_Max = 1f, m_Value;

        [field: SerializeField] public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get => m_Min; set { m_Min = value; this.value = m_Value; } }
        public float maxValue { get => m_Max; set { m_Max = value; this.value = m_Value; } }

        public float value
        {
            get => m_Value;
            set
            {
                var v = Mathf.Clamp(value, m_Min, m_Max);
                if (v == m_Value)
                    return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        [field: SerializeField] public RectTransform content { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerClick, PointerDown, PointerUp }

    /// <summary>
    /// The stub only holds its entries and never calls them, whereas Unity's EventTrigger handles
    /// pointer events and invokes the callback of each entry whose eventID matches.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new();
    }
}
