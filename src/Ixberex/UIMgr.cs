using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Opens and closes the panels registered in UIDataTable. It lives on the root object
    /// "UIRoot": each panel's prefab is loaded from its registered path, instantiated under the
    /// UI root and kept, one instance an id. Panels are stacked by sortIndex: top panels above
    /// the normal ones, a depend panel next to the panel that opened it.
    /// </summary>
    [TMonoSingleton("UIRoot")]
    public class UIMgr : TMonoSingleton<UIMgr>
    {
        private const int SORT_STEP = 10;
        private const int TOP_PANEL_SORT_BASE = 10000000;

        private UIRoot m_UIRoot;
        private ResLoader m_Loader;
        private Dictionary<int, AbstractPanel> m_Panels = new Dictionary<int, AbstractPanel>();
        private int m_SortCounter;
        private PanelHideMask m_TopPanelHideMask = PanelHideMask.None;
        private List<Selectable> m_MaskedSelectables = new List<Selectable>();

        public override void OnSingletonInit()
        {
            base.OnSingletonInit();
            m_UIRoot = gameObject.GetComponent<UIRoot>();
            if (m_UIRoot == null)
            {
                m_UIRoot = gameObject.AddComponent<UIRoot>();
            }
            m_Loader = ResLoader.Allocate("UIMgr");
        }

        public UIRoot uiRoot
        {
            get { return m_UIRoot; }
        }

        /// <summary>
        /// UnInteractive stops the buttons and toggles of the open top panels (and of top panels
        /// opened meanwhile) from taking input; None gives it back.
        /// </summary>
        public PanelHideMask topPanelHideMask
        {
            get { return m_TopPanelHideMask; }
            set
            {
                m_TopPanelHideMask = value;
                if (value == PanelHideMask.UnInteractive)
                {
                    foreach (AbstractPanel panel in m_Panels.Values)
                    {
                        if (panel != null && panel.isOpen && panel.isTopPanel)
                        {
                            MaskPanel(panel);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_MaskedSelectables.Count; ++i)
                    {
                        if (m_MaskedSelectables[i] != null)
                        {
                            m_MaskedSelectables[i].interactable = true;
                        }
                    }
                    m_MaskedSelectables.Clear();
                }
            }
        }

        public AbstractPanel OpenPanel<T>(T uiID, params object[] args) where T : IConvertible
        {
            return OpenPanelInternal(uiID.ToInt32(null), false, null, 0, null, args);
        }

        /// <summary>
        /// Opens the panel above the normal panels; listener gets the panel once it is open.
        /// </summary>
        public AbstractPanel OpenTopPanel<T>(T uiID, Action<AbstractPanel> listener = null, params object[] args) where T : IConvertible
        {
            return OpenPanelInternal(uiID.ToInt32(null), true, null, 0, listener, args);
        }

        /// <summary>
        /// Opens a panel stacked sortOffset from owner (negative: below it); it closes with owner.
        /// </summary>
        public AbstractPanel OpenDependPanel<T>(AbstractPanel owner, T uiID, int sortOffset, params object[] args) where T : IConvertible
        {
            return OpenPanelInternal(uiID.ToInt32(null), owner != null && owner.isTopPanel, owner, sortOffset, null, args);
        }

        public void ClosePanelAsUIID<T>(T uiID) where T : IConvertible
        {
            AbstractPanel panel;
            if (m_Panels.TryGetValue(uiID.ToInt32(null), out panel))
            {
                ClosePanel(panel);
            }
        }

        /// <summary>
        /// The panel instance of that id (open or kept closed), or null.
        /// </summary>
        public AbstractPanel FindPanel<T>(T uiID) where T : IConvertible
        {
            AbstractPanel panel;
            if (m_Panels.TryGetValue(uiID.ToInt32(null), out panel) && panel != null)
            {
                return panel;
            }
            return null;
        }

        /// <summary>
        /// Closes the panel (and the panels that depend on it): OnClose, its events unregistered,
        /// then hidden, or destroyed when it was registered with cache mode 0.
        /// </summary>
        public void ClosePanel(AbstractPanel panel)
        {
            if (panel == null || !panel.isOpen)
            {
                return;
            }

            List<AbstractPanel> dependents = new List<AbstractPanel>();
            foreach (AbstractPanel p in m_Panels.Values)
            {
                if (p != null && p.dependOwner == panel)
                {
                    dependents.Add(p);
                }
            }
            for (int i = 0; i < dependents.Count; ++i)
            {
                ClosePanel(dependents[i]);
            }

            panel.DoClose();
            panel.dependOwner = null;

            PanelData data = UIDataTable.Get(panel.uiID);
            if (data != null && !data.keepOnClose)
            {
                AbstractPanel kept;
                if (m_Panels.TryGetValue(panel.uiID, out kept) && kept == panel)
                {
                    m_Panels.Remove(panel.uiID);
                }
                panel.DoDestroy();
                Destroy(panel.gameObject);
            }
            else
            {
                panel.gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBackKeyDown();
            }
        }

        /// <summary>
        /// Asks the open panels, top first, to handle the back key until one blocks it.
        /// </summary>
        private void OnBackKeyDown()
        {
            List<AbstractPanel> panels = new List<AbstractPanel>();
            foreach (AbstractPanel p in m_Panels.Values)
            {
                if (p != null && p.isOpen)
                {
                    panels.Add(p);
                }
            }
            panels.Sort((a, b) => b.sortIndex.CompareTo(a.sortIndex));
            for (int i = 0; i < panels.Count; ++i)
            {
                if (panels[i].OnBackKeyDown() == BackKeyCodeResult.PROCESS_AND_BLOCK)
                {
                    return;
                }
            }
        }

        private AbstractPanel OpenPanelInternal(int uiID, bool isTop, AbstractPanel owner, int sortOffset, Action<AbstractPanel> listener, object[] args)
        {
            AbstractPanel panel = GetOrCreatePanel(uiID);
            if (panel == null)
            {
                return null;
            }

            panel.isTopPanel = isTop;
            panel.dependOwner = owner;
            if (owner != null)
            {
                panel.SetSortIndex(owner.sortIndex + sortOffset);
            }
            else
            {
                m_SortCounter += SORT_STEP;
                panel.SetSortIndex((isTop ? TOP_PANEL_SORT_BASE : 0) + m_SortCounter);
            }

            panel.gameObject.SetActive(true);
            SortPanels();
            if (isTop && m_TopPanelHideMask == PanelHideMask.UnInteractive)
            {
                MaskPanel(panel);
            }

            panel.DoOpen(args);
            if (listener != null)
            {
                listener(panel);
            }
            return panel;
        }

        private AbstractPanel GetOrCreatePanel(int uiID)
        {
            AbstractPanel panel;
            if (m_Panels.TryGetValue(uiID, out panel))
            {
                if (panel != null)
                {
                    return panel;
                }
                m_Panels.Remove(uiID);
            }

            PanelData data = UIDataTable.Get(uiID);
            if (data == null)
            {
                Log.e("UIMgr: panel {0} is not registered.", uiID);
                return null;
            }

            GameObject prefab = m_Loader.LoadSync<GameObject>(data.fullPath);
            if (prefab == null)
            {
                Log.e("UIMgr: no panel prefab at {0}.", data.fullPath);
                return null;
            }

            GameObject go = Instantiate(prefab, m_UIRoot.panelRoot);
            go.name = prefab.name;
            panel = go.GetComponent<AbstractPanel>();
            if (panel == null)
            {
                panel = go.AddComponent(data.panelType != null ? data.panelType : DefaultPanelType(uiID)) as AbstractPanel;
            }
            panel.uiID = uiID;
            m_Panels[uiID] = panel;
            return panel;
        }

        /// <summary>
        /// The class given to a prefab that carries no panel class: the framework's mask panel for
        /// EngineUI.MaskPanel, the plain base otherwise.
        /// </summary>
        private static Type DefaultPanelType(int uiID)
        {
            if (uiID == (int)EngineUI.MaskPanel)
            {
                return typeof(MyMaskPanel);
            }
            return typeof(AbstractPanel);
        }

        private void SortPanels()
        {
            List<AbstractPanel> panels = new List<AbstractPanel>();
            foreach (AbstractPanel p in m_Panels.Values)
            {
                if (p != null)
                {
                    panels.Add(p);
                }
            }
            panels.Sort((a, b) => a.sortIndex.CompareTo(b.sortIndex));
            for (int i = 0; i < panels.Count; ++i)
            {
                panels[i].transform.SetAsLastSibling();
            }
        }

        private void MaskPanel(AbstractPanel panel)
        {
            Selectable[] selectables = panel.GetComponentsInChildren<Selectable>(true);
            for (int i = 0; i < selectables.Length; ++i)
            {
                if (selectables[i].interactable)
                {
                    selectables[i].interactable = false;
                    m_MaskedSelectables.Add(selectables[i]);
                }
            }
        }
    }
}
