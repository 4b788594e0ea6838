using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of the MonoBehaviour singletons; isApplicationQuit tells cleanup code in
    /// OnDestroy/OnDisable that the app is shutting down.
    /// </summary>
    public class MonoSingleton : MonoBehaviour
    {
        private static bool m_IsApplicationQuit;

        public static bool isApplicationQuit
        {
            get { return m_IsApplicationQuit; }
        }

        protected virtual void OnApplicationQuit()
        {
            m_IsApplicationQuit = true;
        }
    }
}
