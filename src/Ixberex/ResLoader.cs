using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A handle on a set of assets: Add2Load queues names and LoadSync() loads them, LoadSync(name)
    /// loads one at once. The loader holds what it loaded (in ResMgr) until Recycle2Cache, which
    /// lets the assets go and returns the loader for reuse.
    /// </summary>
    public class ResLoader
    {
        private static Stack<ResLoader> m_Cache = new Stack<ResLoader>();

        private string m_Name;
        private List<string> m_WaitList = new List<string>();
        private List<string> m_HeldNames = new List<string>();

        private ResLoader()
        {
        }

        public string name
        {
            get { return m_Name; }
        }

        public static ResLoader Allocate()
        {
            return Allocate(null);
        }

        public static ResLoader Allocate(string name)
        {
            ResLoader loader = m_Cache.Count > 0 ? m_Cache.Pop() : new ResLoader();
            loader.m_Name = name;
            return loader;
        }

        public void Add2Load(string name)
        {
            if (!string.IsNullOrEmpty(name) && !m_WaitList.Contains(name))
            {
                m_WaitList.Add(name);
            }
        }

        public void Add2Load(string[] names)
        {
            if (names == null)
            {
                return;
            }
            for (int i = 0; i < names.Length; ++i)
            {
                Add2Load(names[i]);
            }
        }

        /// <summary>
        /// Loads every queued name.
        /// </summary>
        public void LoadSync()
        {
            List<string> names = new List<string>(m_WaitList);
            m_WaitList.Clear();
            for (int i = 0; i < names.Count; ++i)
            {
                LoadSync(names[i]);
            }
        }

        /// <summary>
        /// Loads the asset of that name (a bare name or a Resources path), or returns null.
        /// </summary>
        public Object LoadSync(string name)
        {
            return Load(name, null);
        }

        public T LoadSync<T>(string name) where T : Object
        {
            return Load(name, typeof(T)) as T;
        }

        private Object Load(string name, System.Type type)
        {
            Object asset = TMonoSingleton<ResMgr>.S.LoadAsset(name, type);
            if (asset != null && !m_HeldNames.Contains(name))
            {
                m_HeldNames.Add(name);
                TMonoSingleton<ResMgr>.S.Retain(name);
            }
            return asset;
        }

        /// <summary>
        /// Lets go of everything this loader holds and puts it back for reuse.
        /// </summary>
        public void Recycle2Cache()
        {
            for (int i = 0; i < m_HeldNames.Count; ++i)
            {
                TMonoSingleton<ResMgr>.S.Release(m_HeldNames[i]);
            }
            m_HeldNames.Clear();
            m_WaitList.Clear();
            m_Name = null;
            if (!m_Cache.Contains(this))
            {
                m_Cache.Push(this);
            }
        }
    }
}
