/*
 * Returns its GameObject to the pool after a delay. Enabling the object, or assigning delayTime,
 * registers OnTimerTick with the Timer singleton using m_DelayTime and keeps the returned id. When
 * the tick fires, that id is cancelled and the object is handed to GameObjectPoolMgr. Disabling
 * the object cancels a pending id.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class AutoRecycleGameObject : MonoBehaviour
    {
        [SerializeField]
        float m_DelayTime = 1;

        /// <summary>
        /// Id of the pending timer; -1 means none, and only positive values are treated as a live
        /// timer.
        /// </summary>
        int m_Timer = -1;

        public float delayTime
        {
            get
            {
                return m_DelayTime;
            }

            set
            {
                m_DelayTime = value;
                StartTimer();
            }
        }

        void OnEnable()
        {
            StartTimer();
        }

        void StartTimer()
        {
            if (m_Timer > 0)
            {
                CancelTimer();
            }

            m_Timer = TMonoSingleton<Timer>.S.Post2Scale(OnTimerTick, m_DelayTime);
        }

        void OnTimerTick(int tick)
        {
            CancelTimer();
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
        }

        void OnDisable()
        {
            CancelTimer();
        }

        void CancelTimer()
        {
            if (MonoSingleton.isApplicationQuit)
                return;

            if (m_Timer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_Timer);
                m_Timer = -1;
            }
        }
    }
}
