using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// How a GameObjectPool makes and stores its objects (GameObjectPoolMgr.CreatePool). Without
    /// one, objects are made under the pool's node and put back there when recycled.
    /// </summary>
    public interface IPoolStrategy
    {
        GameObject Create(GameObject prefab, Transform poolRoot);

        void OnRecycle(GameObject go, Transform poolRoot);
    }
}
