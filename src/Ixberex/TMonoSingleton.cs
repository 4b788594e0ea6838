using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// MonoBehaviour singleton. S returns the live instance; otherwise it looks for the object at
    /// the [TMonoSingleton("[Root]/Name")] path (else a root object named after the type), creates
    /// the missing objects of that path, adds T there and calls OnSingletonInit once.
    /// </summary>
    public abstract class TMonoSingleton<T> : MonoSingleton where T : TMonoSingleton<T>
    {
        private static T m_Instance;

        public static T S
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = CreateMonoSingleton();
                    m_Instance.OnSingletonInit();
                }
                return m_Instance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }

        private static T CreateMonoSingleton()
        {
            string path = typeof(T).Name;
            object[] attrs = typeof(T).GetCustomAttributes(typeof(TMonoSingletonAttribute), true);
            if (attrs.Length > 0 && !string.IsNullOrEmpty(((TMonoSingletonAttribute)attrs[0]).path))
            {
                path = ((TMonoSingletonAttribute)attrs[0]).path;
            }

            T live = FindObjectOfType<T>();
            if (live != null)
            {
                return live;
            }

            GameObject go = FindOrCreatePath(path);
            T com = go.GetComponent<T>();
            if (com == null)
            {
                com = go.AddComponent<T>();
            }
            return com;
        }

        private static GameObject FindOrCreatePath(string path)
        {
            string[] names = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            GameObject current = null;
            string currentPath = string.Empty;
            for (int i = 0; i < names.Length; ++i)
            {
                currentPath = i == 0 ? names[i] : currentPath + "/" + names[i];
                GameObject found = GameObject.Find(currentPath);
                // A one-name lookup may find a nested object: only a root counts there.
                if (found != null && i == 0 && found.transform.parent != null)
                {
                    found = null;
                }
                if (found == null)
                {
                    found = new GameObject(names[i]);
                    if (current != null)
                    {
                        found.transform.SetParent(current.transform, false);
                    }
                }
                current = found;
            }
            return current;
        }
    }
}
