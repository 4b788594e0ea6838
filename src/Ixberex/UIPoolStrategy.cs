using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Pool strategy for UI items: an item is made next to its template (under the same UI
    /// parent) and stays where it is when recycled, only hidden, so it never leaves its canvas.
    /// </summary>
    public class UIPoolStrategy : TSingleton<UIPoolStrategy>, IPoolStrategy
    {
        public GameObject Create(GameObject prefab, Transform poolRoot)
        {
            Transform parent = prefab.transform.parent != null ? prefab.transform.parent : poolRoot;
            return Object.Instantiate(prefab, parent);
        }

        public void OnRecycle(GameObject go, Transform poolRoot)
        {
        }
    }
}
