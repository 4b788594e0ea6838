using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A module component on GameMgr's object; GameMgr.AddCom adds it and runs OnComAwake.
    /// </summary>
    public abstract class AbstractModule : MonoBehaviour
    {
        private bool m_IsComAwake;

        internal void AwakeCom()
        {
            if (m_IsComAwake)
            {
                return;
            }
            m_IsComAwake = true;
            OnComAwake();
        }

        protected virtual void OnComAwake()
        {
        }
    }
}
