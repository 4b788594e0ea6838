// Stand-in for the engine's Behaviour (UnityEngine): a component that can be enabled; a MonoBehaviour gets
// OnEnable/OnDisable when it changes on an active object.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour mb && mb.m_Awoken && !m_Destroyed && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        mb.SendEnable();
                    }
                    else
                    {
                        mb.SendDisable();
                    }
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && gameObject.activeInHierarchy;
    }
}
