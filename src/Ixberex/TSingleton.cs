using System;

namespace Ixberex
{
    /// <summary>
    /// Plain class singleton: S creates the instance on first use (through its parameterless
    /// constructor) and calls OnSingletonInit once.
    /// </summary>
    public class TSingleton<T> where T : TSingleton<T>
    {
        private static T m_Instance;

        public static T S
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = (T)Activator.CreateInstance(typeof(T), true);
                    m_Instance.OnSingletonInit();
                }
                return m_Instance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }
    }
}
