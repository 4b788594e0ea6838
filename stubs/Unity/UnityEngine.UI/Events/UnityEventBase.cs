// Stand-in for the engine's UnityEventBase (UnityEngine.Events): keeps the runtime listeners of an event.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            if (call != null)
            {
                m_Calls.Add(call);
            }
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        /// <summary>
        /// The listeners as they are when an Invoke starts: listeners added or removed by a
        /// listener take effect from the next Invoke, as in the engine.
        /// </summary>
        protected Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }
}
