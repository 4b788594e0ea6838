// Stand-in for the engine's ParticleSystem (UnityEngine): shows no particles; keeps its main and emission
// settings, and plays (isPlaying) from Play until Stop, or until duration + lifetime when not looping.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal float m_StartDelay;
        internal float m_StartLifetime = 5f;
        internal bool m_EmissionEnabled = true;
        internal float m_RateOverDistance;
        private bool m_Playing;
        private float m_PlayStart;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public bool isPlaying => m_Playing && (m_Loop || Time.time - m_PlayStart < m_StartDelay + m_Duration + m_StartLifetime);
        /// <summary>
        /// This stub has no paused state, so stopped means simply not playing. In Unity, a paused
        /// system reports false for both isPlaying and isStopped.
        /// </summary>
        public bool isStopped => !isPlaying;

        public void Play(bool withChildren = true)
        {
            if (!isPlaying)
            {
                m_PlayStart = Time.time;
            }
            m_Playing = true;
            ForChildren(withChildren, p => p.Play(false));
        }

        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            m_Playing = false;
            ForChildren(withChildren, p => p.Stop(false, stopBehavior));
        }

        /// <summary>
        /// This stub has an empty body because it never makes particles. In Unity, Clear removes
        /// the system's live particles, and its children's too when withChildren is true.
        /// </summary>
        public void Clear(bool withChildren = true)
        {
        }

        private void ForChildren(bool withChildren, System.Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[0])
            {
                if (p != this)
                {
                    action(p);
                }
            }
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float duration { get => m_System.m_Duration; set => m_System.m_Duration = value; }
            public bool loop { get => m_System.m_Loop; set => m_System.m_Loop = value; }
            public float startDelayMultiplier { get => m_System.m_StartDelay; set => m_System.m_StartDelay = value; }
            public float startLifetimeMultiplier { get => m_System.m_StartLifetime; set => m_System.m_StartLifetime = value; }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled { get => m_System.m_EmissionEnabled; set => m_System.m_EmissionEnabled = value; }
            public float rateOverDistanceMultiplier { get => m_System.m_RateOverDistance; set => m_System.m_RateOverDistance = value; }
        }
    }
}
