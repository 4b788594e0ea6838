using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Clones of one prefab, reused. maxCount (-1: no limit) caps how many clones the pool makes;
    /// Allocate returns null when all of them are in use.
    /// </summary>
    public class GameObjectPool
    {
        private string m_Name;
        private GameObject m_Prefab;
        private int m_MaxCount;
        private IPoolStrategy m_Strategy;
        private Transform m_Root;
        private Stack<GameObject> m_Cache = new Stack<GameObject>();
        private HashSet<GameObject> m_AllObjects = new HashSet<GameObject>();

        public GameObjectPool(string name, GameObject prefab, int maxCount, int initCount, Transform root, IPoolStrategy strategy)
        {
            m_Name = name;
            m_Prefab = prefab;
            m_MaxCount = maxCount;
            m_Root = root;
            m_Strategy = strategy;
            for (int i = 0; i < initCount && CanCreate(); ++i)
            {
                GameObject go = Create();
                go.SetActive(false);
                m_Cache.Push(go);
            }
        }

        public string name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// An active object from the pool, or null when the pool is at its max.
        /// </summary>
        public GameObject Allocate()
        {
            while (m_Cache.Count > 0)
            {
                GameObject cached = m_Cache.Pop();
                if (cached != null)
                {
                    cached.SetActive(true);
                    return cached;
                }
                m_AllObjects.Remove(cached);
            }

            m_AllObjects.RemoveWhere(go => go == null);
            if (!CanCreate())
            {
                return null;
            }
            GameObject created = Create();
            created.SetActive(true);
            return created;
        }

        /// <summary>
        /// Puts an object of this pool back: OnReset2Cache on its PoolObjectComponents, then
        /// hidden until the next Allocate.
        /// </summary>
        public void Recycle(GameObject go)
        {
            if (go == null || m_Cache.Contains(go))
            {
                return;
            }
            PoolObjectComponent[] coms = go.GetComponents<PoolObjectComponent>();
            for (int i = 0; i < coms.Length; ++i)
            {
                coms[i].OnReset2Cache();
            }
            go.SetActive(false);
            if (m_Strategy != null)
            {
                m_Strategy.OnRecycle(go, m_Root);
            }
            else
            {
                go.transform.SetParent(m_Root, false);
            }
            m_Cache.Push(go);
        }

        public bool Contains(GameObject go)
        {
            return m_AllObjects.Contains(go);
        }

        /// <summary>
        /// Destroys every object the pool made, in use or not; the pool starts empty again.
        /// </summary>
        public void RemoveAllObject()
        {
            foreach (GameObject go in m_AllObjects)
            {
                if (go != null)
                {
                    Object.Destroy(go);
                }
            }
            m_AllObjects.Clear();
            m_Cache.Clear();
        }

        private bool CanCreate()
        {
            return m_Prefab != null && (m_MaxCount < 0 || m_AllObjects.Count < m_MaxCount);
        }

        private GameObject Create()
        {
            GameObject go = m_Strategy != null ? m_Strategy.Create(m_Prefab, m_Root) : Object.Instantiate(m_Prefab, m_Root);
            m_AllObjects.Add(go);
            return go;
        }
    }
}
