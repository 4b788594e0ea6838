using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The UI root (on the root object "UIRoot" that UIMgr creates): the UI camera and the node
    /// the panels live under.
    /// </summary>
    public class UIRoot : MonoBehaviour
    {
        private Camera m_UICamera;
        private Transform m_PanelRoot;

        public Camera uiCamera
        {
            get
            {
                if (m_UICamera == null)
                {
                    GameObject go = new GameObject("UICamera");
                    go.transform.SetParent(transform, false);
                    m_UICamera = go.AddComponent<Camera>();
                }
                return m_UICamera;
            }
        }

        public Transform panelRoot
        {
            get
            {
                if (m_PanelRoot == null)
                {
                    GameObject go = new GameObject("PanelRoot");
                    go.transform.SetParent(transform, false);
                    m_PanelRoot = go.transform;
                }
                return m_PanelRoot;
            }
        }
    }
}
