using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Named GameObject pools. AddPool makes one (maxCount -1: no limit; initCount clones made at
    /// once), Allocate hands out an active object of a pool (null past its max or for an unknown
    /// pool) and Recycle puts an object back in the pool it came from.
    /// </summary>
    public class GameObjectPoolMgr : TMonoSingleton<GameObjectPoolMgr>
    {
        private Dictionary<string, GameObjectPool> m_Pools = new Dictionary<string, GameObjectPool>();

        /// <summary>
        /// Adds a pool; a name already in use keeps its pool.
        /// </summary>
        public void AddPool(string poolName, GameObject prefab, int maxCount, int initCount)
        {
            if (m_Pools.ContainsKey(poolName))
            {
                return;
            }
            if (prefab == null)
            {
                Log.e("GameObjectPoolMgr: no prefab for pool {0}.", poolName);
                return;
            }
            m_Pools.Add(poolName, new GameObjectPool(poolName, prefab, maxCount, initCount, CreatePoolRoot(poolName), null));
        }

        /// <summary>
        /// Makes a pool with its own strategy and returns it; it replaces a pool of the same name.
        /// </summary>
        public GameObjectPool CreatePool(string poolName, GameObject prefab, int maxCount, int initCount, IPoolStrategy strategy)
        {
            if (prefab == null)
            {
                Log.e("GameObjectPoolMgr: no prefab for pool {0}.", poolName);
                return null;
            }
            GameObjectPool pool = new GameObjectPool(poolName, prefab, maxCount, initCount, CreatePoolRoot(poolName), strategy);
            m_Pools[poolName] = pool;
            return pool;
        }

        public GameObject Allocate(string poolName)
        {
            GameObjectPool pool;
            if (poolName == null || !m_Pools.TryGetValue(poolName, out pool))
            {
                Log.w("GameObjectPoolMgr: no pool {0}.", poolName);
                return null;
            }
            return pool.Allocate();
        }

        /// <summary>
        /// Returns the object to its pool; an object no pool made is destroyed.
        /// </summary>
        public void Recycle(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            foreach (GameObjectPool pool in m_Pools.Values)
            {
                if (pool.Contains(go))
                {
                    pool.Recycle(go);
                    return;
                }
            }
            Log.w("GameObjectPoolMgr: {0} belongs to no pool.", go.name);
            Destroy(go);
        }

        private Transform CreatePoolRoot(string poolName)
        {
            Transform root = transform.Find(poolName);
            if (root == null)
            {
                GameObject go = new GameObject(poolName);
                go.transform.SetParent(transform, false);
                root = go.transform;
            }
            return root;
        }
    }
}
