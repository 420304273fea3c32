// Replacement of the studio's framework (SolsaVia), written here from what the game calls: the director,
// the launch object, the UI manager with its controllers and views, and config tables.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolsaVia
{
    /// <summary>Kept across scenes, created on first use; ticks SXSchedule and handles Escape.</summary>
    public class SXDirector : MonoBehaviour
    {
        private static SXDirector s_Instance;

        public static Action EscapeButtonMethod;

        static SXDirector()
        {
            Host.Resetting += () => EscapeButtonMethod = null;
        }

        public static SXDirector SP
        {
            get
            {
                if (s_Instance == null)
                {
                    GameObject go = new GameObject("SXDirector");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<SXDirector>();
                }
                return s_Instance;
            }
        }

        public float UIScale
        {
            get { return 1f; }
        }

        public Camera MainCamera
        {
            get { return Camera.main; }
        }

        public void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
        }

        private void Update()
        {
            SXSchedule.SP.Update(Time.deltaTime);
            if (Input.GetKeyDown(KeyCode.Escape) && EscapeButtonMethod != null)
            {
                EscapeButtonMethod();
            }
        }
    }

    /// <summary>The launch object: kept across scenes, it starts the game on Awake.</summary>
    public abstract class SXLaunchApp : MonoBehaviour
    {
        protected virtual void Awake()
        {
            DontDestroyOnLoad(gameObject);
            StartUp();
        }

        public abstract void StartUp();
    }

    public class SXUIVo
    {
        public string UIID;

        public string Path;

        public SXUIVo(string uiID, string path)
        {
            UIID = uiID;
            Path = path;
        }
    }

    /// <summary>UI events: args[0] is the UI id, args[1] optional user data.</summary>
    public static class SXUIEvent
    {
        public const string UIShow = "SXUIEvent.UIShow";
        public const string UIHide = "SXUIEvent.UIHide";
        public const string UIDestory = "SXUIEvent.UIDestory";
    }

    public abstract class SXUICtrl
    {
        public abstract void Show(object userData);

        public abstract void Hide();

        public abstract void Destory();
    }

    public class SXUIMananger : SXSingleton<SXUIMananger>
    {
        private readonly Dictionary<string, SXUICtrl> m_Ctrls = new Dictionary<string, SXUICtrl>();

        public SXUIMananger()
        {
            SXEventManager.SP.AddEvent(SXUIEvent.UIShow, (tag, args) => GetCtrl(args).Show(args.Length > 1 ? args[1] : null), this);
            SXEventManager.SP.AddEvent(SXUIEvent.UIHide, (tag, args) => GetCtrl(args).Hide(), this);
            SXEventManager.SP.AddEvent(SXUIEvent.UIDestory, (tag, args) => GetCtrl(args).Destory(), this);
        }

        public void RegisterUICtrl(string uiID, SXUICtrl ctrl)
        {
            m_Ctrls[uiID] = ctrl;
        }

        private SXUICtrl GetCtrl(object[] args)
        {
            return m_Ctrls[(string)args[0]];
        }
    }

    /// <summary>A controller owns one view, made from its prefab when it is first shown or was destroyed.</summary>
    public class SXUICtrlTemplate<TView> : SXUICtrl where TView : SXUIBaseView
    {
        protected TView m_view;
        protected SXUIVo m_uivo;
        protected object m_userData;

        public SXUICtrlTemplate(SXUIVo vo)
        {
            m_uivo = vo;
        }

        public override void Show(object userData)
        {
            if (m_view == null)
            {
                m_view = UnityEngine.Object.Instantiate(Resources.Load<TView>(m_uivo.Path));
                m_view.UIID = m_uivo.UIID;
                created();
            }
            m_view.Show();
            m_userData = userData;
            showed();
        }

        public override void Hide()
        {
            if (m_view != null)
            {
                m_view.gameObject.SetActive(false);
                hided();
            }
        }

        /// <summary>destoryed() runs even when a scene load has already destroyed the view.</summary>
        public override void Destory()
        {
            if (m_view != null)
            {
                UnityEngine.Object.Destroy(m_view.gameObject);
            }
            destoryed();
        }

        protected virtual void created()
        {
        }

        protected virtual void showed()
        {
        }

        protected virtual void hided()
        {
        }

        protected virtual void destoryed()
        {
        }
    }

    public class SXUIBaseView : MonoBehaviour
    {
        [HideInInspector]
        public string UIID;

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void CloseView()
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, UIID);
        }
    }

    public interface ITabItemWith1Key<TKey>
    {
        TKey GetKey1();
    }

    /// <summary>A table read from a JSON array of rows, keyed by each row's GetKey1(), also kept in file order.</summary>
    public class CCfg1KeyMgrTemplate<TMgr, TKey, TItem> : SXSingleton<TMgr>
        where TMgr : class, new()
        where TItem : ITabItemWith1Key<TKey>
    {
        protected Dictionary<TKey, TItem> m_ItemTable = new Dictionary<TKey, TItem>();

        protected List<TItem> m_ItemList = new List<TItem>();

        public virtual bool Init(TextAsset text)
        {
            if (text == null)
            {
                return false;
            }
            try
            {
                m_ItemList = LitJson.JsonMapper.ToObject<List<TItem>>(text.text);
            }
            catch (LitJson.JsonException)
            {
                return false;
            }
            m_ItemTable = new Dictionary<TKey, TItem>();
            foreach (TItem item in m_ItemList)
            {
                m_ItemTable[item.GetKey1()] = item;
            }
            return true;
        }

        public TItem GetConfig(TKey key)
        {
            TItem item;
            m_ItemTable.TryGetValue(key, out item);
            return item;
        }
    }
}
