/*
 * Singleton that registers the single table prefab in the shared object pool once
 * InitEntityControl supplies a loader. After that it hands out pooled objects by name and takes
 * them back.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EntityControl : TMonoSingleton<EntityControl>
    {
        [SerializeField]
        Transform m_EffectRoot;

        ResLoader m_ResLoader;
        Transform m_TrsSingleTableParent;

        public void InitEntityControl(ResLoader loader)
        {
            Log.i("InitEntityControl.");
            m_ResLoader = loader;
            Init();
        }

        private void Init()
        {
            GameObject goAssetItem = null;

            goAssetItem = m_ResLoader.LoadSync(Define.SINGLR_TABLE) as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool(Define.SINGLR_TABLE, goAssetItem, 5, 3);
        }

        /// <summary>
        /// Returns the pooled object for name. When the pool gives none, it logs an error and still
        /// returns null, so callers must check the result.
        /// </summary>
        public GameObject GetObjByName(string name)
        {
            GameObject obj = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (obj == null)
            {
                Log.e("obj==null   name = " + name);
            }
            return obj;
        }

        public void Recycle(GameObject obj)
        {
            // Hands the object back to the shared pool manager.
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(obj);
        }
    }
}
