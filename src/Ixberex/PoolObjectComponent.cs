using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Component of a pooled object: the pool calls OnReset2Cache on each of them when the object
    /// is recycled, before it is hidden.
    /// </summary>
    public abstract class PoolObjectComponent : MonoBehaviour
    {
        public virtual void OnReset2Cache()
        {
        }
    }
}
