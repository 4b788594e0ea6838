using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Message bus keyed by an enum's int value. EventID, EngineEventID and SDKEventID share the
    /// global instance (S), so their values must not overlap. Handlers get the key and the
    /// parameters passed to Send.
    /// </summary>
    public class EventSystem : TSingleton<EventSystem>
    {
        private Dictionary<int, List<OnEvent>> m_AllListeners = new Dictionary<int, List<OnEvent>>();

        public EventSystem()
        {
        }

        public bool Register<T>(T key, OnEvent fun) where T : IConvertible
        {
            if (fun == null)
            {
                return false;
            }

            int kv = key.ToInt32(null);
            List<OnEvent> listeners;
            if (!m_AllListeners.TryGetValue(kv, out listeners))
            {
                listeners = new List<OnEvent>();
                m_AllListeners.Add(kv, listeners);
            }

            if (listeners.Contains(fun))
            {
                return false;
            }

            listeners.Add(fun);
            return true;
        }

        public bool UnRegister<T>(T key, OnEvent fun) where T : IConvertible
        {
            List<OnEvent> listeners;
            if (!m_AllListeners.TryGetValue(key.ToInt32(null), out listeners))
            {
                return false;
            }
            return listeners.Remove(fun);
        }

        public bool Send<T>(T key, params object[] param) where T : IConvertible
        {
            int kv = key.ToInt32(null);
            List<OnEvent> listeners;
            if (!m_AllListeners.TryGetValue(kv, out listeners) || listeners.Count == 0)
            {
                return false;
            }

            // A handler may register or unregister while the message is dispatched.
            OnEvent[] snapshot = listeners.ToArray();
            for (int i = 0; i < snapshot.Length; ++i)
            {
                if (listeners.Contains(snapshot[i]))
                {
                    snapshot[i](kv, param);
                }
            }
            return true;
        }
    }
}
