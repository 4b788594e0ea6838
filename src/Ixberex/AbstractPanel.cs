using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of every panel UIMgr opens. UIMgr calls OnUIInit once per instance, then on each open
    /// OnPanelOpen(args) and OnOpen, and OnClose when it closes. Handlers added with RegisterEvent
    /// are removed when the panel closes. A prefab without a panel class of its own gets this
    /// class, so it is not abstract.
    /// </summary>
    public class AbstractPanel : MonoBehaviour
    {
        private static readonly object[] EMPTY_ARGS = new object[0];

        private int m_UIID;
        private int m_SortIndex;
        private bool m_IsUIInit;
        private bool m_IsOpen;
        private bool m_IsTopPanel;
        private AbstractPanel m_DependOwner;
        private SpritesHandler m_SpritesHandler;
        private List<KeyValuePair<int, OnEvent>> m_RegisteredEvents = new List<KeyValuePair<int, OnEvent>>();

        /// <summary>
        /// Int value of the id this panel was opened with.
        /// </summary>
        public int uiID
        {
            get { return m_UIID; }
            internal set { m_UIID = value; }
        }

        public bool isOpen
        {
            get { return m_IsOpen; }
        }

        /// <summary>
        /// Stacking order: UIMgr keeps the panels ordered by it, higher on top. UIMgr gives one on
        /// each open; a panel can fix its own by overriding.
        /// </summary>
        public virtual int sortIndex
        {
            get { return m_SortIndex; }
        }

        internal bool isTopPanel
        {
            get { return m_IsTopPanel; }
            set { m_IsTopPanel = value; }
        }

        /// <summary>
        /// The panel that opened this one with OpenDependPanel; closing it closes this one too.
        /// </summary>
        internal AbstractPanel dependOwner
        {
            get { return m_DependOwner; }
            set { m_DependOwner = value; }
        }

        internal void SetSortIndex(int index)
        {
            m_SortIndex = index;
        }

        internal void DoOpen(object[] args)
        {
            if (!m_IsUIInit)
            {
                m_IsUIInit = true;
                OnUIInit();
            }
            m_IsOpen = true;
            OnPanelOpen(args == null ? EMPTY_ARGS : args);
            OnOpen();
        }

        internal void DoClose()
        {
            if (!m_IsOpen)
            {
                return;
            }
            m_IsOpen = false;
            OnClose();
            UnRegisterAllEvent();
        }

        internal void DoDestroy()
        {
            UnRegisterAllEvent();
            BeforDestroy();
        }

        protected virtual void OnUIInit()
        {
        }

        protected virtual void OnPanelOpen(params object[] args)
        {
        }

        protected virtual void OnOpen()
        {
        }

        protected virtual void OnClose()
        {
        }

        /// <summary>
        /// Called before UIMgr destroys the panel (panels registered to be destroyed on close).
        /// </summary>
        protected virtual void BeforDestroy()
        {
        }

        public virtual BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.NOT_PROCESS;
        }

        public void CloseSelfPanel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanel(this);
        }

        /// <summary>
        /// Opens a panel tied to this one, stacked sortOffset from it (negative: below it). It
        /// closes when this panel closes.
        /// </summary>
        public AbstractPanel OpenDependPanel<T>(T uiID, int sortOffset, params object[] args) where T : IConvertible
        {
            return TMonoSingleton<UIMgr>.S.OpenDependPanel(this, uiID, sortOffset, args);
        }

        /// <summary>
        /// Registers a handler on the EventSystem until this panel closes.
        /// </summary>
        public void RegisterEvent<T>(T key, OnEvent fun) where T : IConvertible
        {
            if (TSingleton<EventSystem>.S.Register(key, fun))
            {
                m_RegisteredEvents.Add(new KeyValuePair<int, OnEvent>(key.ToInt32(null), fun));
            }
        }

        private void UnRegisterAllEvent()
        {
            for (int i = 0; i < m_RegisteredEvents.Count; ++i)
            {
                TSingleton<EventSystem>.S.UnRegister(m_RegisteredEvents[i].Key, m_RegisteredEvents[i].Value);
            }
            m_RegisteredEvents.Clear();
        }

        /// <summary>
        /// The sprite of that name, or null.
        /// </summary>
        public Sprite FindSprite(string spriteName)
        {
            return FindSprite(spriteName, false);
        }

        /// <summary>
        /// The sprite of that name from this panel's sprites; with searchGlobal, the shared sprite
        /// handlers are searched when the panel has none. Null when not found.
        /// </summary>
        public Sprite FindSprite(string spriteName, bool searchGlobal)
        {
            if (m_SpritesHandler == null)
            {
                m_SpritesHandler = new SpritesHandler(false);
            }
            Sprite sprite = m_SpritesHandler.FindSprite(spriteName);
            if (sprite == null && searchGlobal)
            {
                sprite = SpritesHandler.FindGlobalSprite(spriteName);
            }
            return sprite;
        }

        /// <summary>
        /// Shows the sub elements (descendants) of that name.
        /// </summary>
        public void ShowSubElements(string elementName)
        {
            SetSubElementsActive(elementName, true);
        }

        /// <summary>
        /// Hides the sub elements (descendants) of that name.
        /// </summary>
        public void HideSubElements(string elementName)
        {
            SetSubElementsActive(elementName, false);
        }

        private void SetSubElementsActive(string elementName, bool active)
        {
            Transform[] nodes = GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < nodes.Length; ++i)
            {
                if (nodes[i] != transform && nodes[i].name == elementName)
                {
                    nodes[i].gameObject.SetActive(active);
                }
            }
        }
    }
}
