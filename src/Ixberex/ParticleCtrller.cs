using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Put on a pooled effect: when its particles have run their time it calls overCallback and
    /// returns the effect to GameObjectPoolMgr. SetMaxTimeUseless holds the effect past its time
    /// until ResetMaxTimeUseful.
    /// </summary>
    public class ParticleCtrller : MonoBehaviour
    {
        /// <summary>
        /// Lifetime used when the effect has no (finite) particle time of its own.
        /// </summary>
        private const float DEFAULT_MAX_TIME = 1f;

        private Action m_OverCallback;
        private float m_Time;
        private float m_MaxTime;
        private bool m_UseMaxTime = true;

        public Action overCallback
        {
            get { return m_OverCallback; }
            set { m_OverCallback = value; }
        }

        private void OnEnable()
        {
            m_Time = 0f;
            m_UseMaxTime = true;
            m_MaxTime = ComputeMaxTime();
        }

        public void SetMaxTimeUseless()
        {
            m_UseMaxTime = false;
        }

        public void ResetMaxTimeUseful()
        {
            m_UseMaxTime = true;
        }

        private void Update()
        {
            m_Time += Time.deltaTime;
            if (m_UseMaxTime && m_Time >= m_MaxTime)
            {
                OnParticleOver();
            }
        }

        private void OnParticleOver()
        {
            Action callback = m_OverCallback;
            m_OverCallback = null;
            m_UseMaxTime = false;
            if (callback != null)
            {
                callback();
            }
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
        }

        private float ComputeMaxTime()
        {
            float maxTime = 0f;
            ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < systems.Length; ++i)
            {
                ParticleSystem.MainModule main = systems[i].main;
                if (main.loop)
                {
                    continue;
                }
                float time = main.startDelayMultiplier + Mathf.Max(main.duration, main.startLifetimeMultiplier);
                if (time > maxTime)
                {
                    maxTime = time;
                }
            }
            return maxTime > 0f ? maxTime : DEFAULT_MAX_TIME;
        }
    }
}
