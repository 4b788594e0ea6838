/*
 * Tower behaviour that, once given a grid slot, fires on a timer at the nearest enemy within 14
 * units. It does not shoot by itself. Each shot computes a facing angle and sends an
 * UpdatePlaneRotation event carrying the slot id, the target and the damage, for other code to act
 * on. The firing interval is halved while the speed-up timer has time left.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.Events;

namespace SydaTia.Game
{
    public class TowerBase : MonoBehaviour
    {
        float m_CurrentHitTime;
        BigInteger m_CurrentDmg = 0;
        float m_HitInterval = 1;
        GridInfo m_Info;
        Vector3 m_Rotation = Vector3.zero;
        EnermyBase m_ClosestEnermy;
        const float CheckRadius = 14f;
        public Vector3 Rotation { get { return m_Rotation; } }
        /// <summary>
        /// Loads the hit interval and damage for the slot's plane level, and sends the guide event
        /// on every non-null assignment. A null info makes Update return early, but it keeps the
        /// old stats.
        /// </summary>
        public void SetInfo(GridInfo info)
        {
            m_Info = info;
            if (m_Info != null)
            {
                TSingleton<EventSystem>.S.Send(EventID.LoadShootTowerGuide);
                m_HitInterval = TDPlaneTable.GetData(info.level).hitInterval;
                m_CurrentDmg = new BigInteger(TDPlaneTable.GetData(info.level).dmg);
            }
        }
        void Update()
        {
            if (m_Info == null) return;
            m_CurrentHitTime += Time.deltaTime;
            // While speed-up time remains, the threshold is halved, so a 1 s interval fires after
            // 0.5 s.
            var deltaSpeed = TSingleton<TimerControllMgr>.S.LeftSpeedTime > 0 ? 0.5f : 1;
            // The timer keeps growing while no enemy is in range, so once the interval has passed,
            // the search runs every frame and the tower fires on the first frame an enemy appears.
            if (m_CurrentHitTime > (m_HitInterval * deltaSpeed) && SearchClosestEnermy())
            {
                m_CurrentHitTime = 0f;
                Fire();
            }
        }
        bool SearchClosestEnermy()
        {
            // Only colliders with an EnermyBase on the same object count. The nearest one wins by
            // squared distance, which gives the same order as real distance without a square root.
            Collider[] cols = Physics.OverlapSphere(transform.position, CheckRadius);
            m_ClosestEnermy = null;
            float minimumSqrDistance = Mathf.Infinity;
            for (int index = 0; index < cols.Length; ++index)
            {
                EnermyBase item = cols[index].GetComponent<EnermyBase>();
                if (item != null)
                {
                    float sqrDistanceToEntity = (item.transform.position - transform.position).sqrMagnitude;
                    if (sqrDistanceToEntity < minimumSqrDistance)
                    {
                        minimumSqrDistance = sqrDistanceToEntity;
                        m_ClosestEnermy = item;
                    }
                }
            }

            return m_ClosestEnermy != null;
        }
        void Fire()
        {
            if (m_ClosestEnermy != null)
            {
                // The signed angle from world up to the enemy direction, measured around z,
                // becomes the z rotation that the Rotation property exposes.
                float deltaDegree = GameExtensions.AngleSigned(
                    new Vector3(0, 1, 0),
                    m_ClosestEnermy.transform.position - transform.position,
                    new Vector3(0, 0, 1));
                m_Rotation = new Vector3(0, 0, deltaDegree);
                TSingleton<EventSystem>.S.Send(EventID.UpdatePlaneRotation, m_Info.id, m_ClosestEnermy, m_CurrentDmg);
            }
        }
    }
}
