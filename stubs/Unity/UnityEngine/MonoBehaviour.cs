// Stand-in for the engine's MonoBehaviour (UnityEngine): the messages Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy (found by name, private too) are sent by GameObject and PlayerLoop.

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnableSent;

        /// <summary>Awake on first activation, then OnEnable when enabled.</summary>
        internal void Wake()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                PlayerLoop.Register(this);
                Messages.Send(this, "Awake");
            }
            if (enabled && !m_Destroyed && gameObject.activeInHierarchy)
            {
                SendEnable();
            }
        }

        internal void SendEnable()
        {
            if (!m_EnableSent)
            {
                m_EnableSent = true;
                Messages.Send(this, "OnEnable");
            }
        }

        internal void SendDisable()
        {
            if (m_EnableSent)
            {
                m_EnableSent = false;
                Messages.Send(this, "OnDisable");
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
