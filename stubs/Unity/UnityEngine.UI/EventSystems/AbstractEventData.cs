// Stand-in for the engine's AbstractEventData (UnityEngine.EventSystems): event data that a handler can mark as used.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual bool used
        {
            get { return m_Used; }
        }

        public virtual void Use()
        {
            m_Used = true;
        }
    }
}
