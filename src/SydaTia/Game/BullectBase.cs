/*
 * Moves a pooled bullet toward an enemy and damages it on contact. Shoot must run after
 * allocation: it loads the plane row for the level, allocates the visual sprite from the pool and
 * parents it here, and stores damage and target. Update steers toward the target each frame and
 * recycles the bullet once it leaves the spawn bounds. A trigger hit on an enemy, or the
 * destroy-all event, also recycles it, and OnReset2Cache then returns the sprite to the pool.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class BullectBase : PoolObjectComponent
    {
        private GameObject sprite;
        private EnermyBase m_EnermyBase;
        private Vector3 m_Directoion;
        private Vector3 m_From = Vector3.zero;
        private BigInteger m_Damage = 0;
        private TDPlane m_TdPlane;
        private float m_SpeedScale = 1f;

        void OnEnable()
        {
            TSingleton<EventSystem>.S.Register(EventID.DestoryAllEnermy, DestoryAllEnermy);
        }

        void OnDisable()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.DestoryAllEnermy, DestoryAllEnermy);
        }

        /// <summary>
        /// Handler for the destroy-all event, registered only while the bullet is enabled; it
        /// recycles without the hit sound.
        /// </summary>
        void DestoryAllEnermy(int key, params object[] para)
        {
            Recyle();
        }

        public void SetSpeedScale(float scale)
        {
            m_SpeedScale = scale;
        }

        public void Shoot(BigInteger damage, Vector3 from, EnermyBase target, int level)
        {
            m_TdPlane = TDPlaneTable.GetData(level);
            transform.LookAt(target.transform.position);
            sprite = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(m_TdPlane.bullectIcon);
            sprite.transform.parent = this.transform;
            sprite.transform.localPosition = Vector3.zero;
            sprite.transform.localEulerAngles = Vector3.zero;
            sprite.transform.localScale = Vector3.one * 3;
            var f = sprite.GetComponentsInChildren<FollowObject>();
            for (int i = 0; i < f.Length; i++) {
                f[i].Init();
            }
            var t = sprite.GetComponentsInChildren<TrailRenderer>();
            for (int i = 0; i < t.Length; i++) {
                t [i].autodestruct = false;
                // The trails on the reused sprite are cleared here as well.
                t [i].Clear (); //把拖尾清空，防止回收重用后出现拖尾是之前的位置
            }
            m_Damage = damage;
            m_From = from;
            m_EnermyBase = target;
        }

        void Update()
        {
            if (TSingleton<LevelMgr>.S.LevelState == LevelState.Die)
            {
                return;
            }
            // With no target the bullet flies along world forward (+z), toward the MaxPosZ limit
            // checked below.
            Vector3 dir = Vector3.forward;


            if (m_EnermyBase != null)
            {
                dir = (m_EnermyBase.transform.position - transform.position).normalized;
            }

            Quaternion lookRotation = Quaternion.LookRotation(dir);
            transform.eulerAngles = lookRotation.eulerAngles;

            // Moves 30 units per second along dir, for example 0.5 units in a 1/60 s frame.
            transform.position += dir * 30f * Time.deltaTime;
            var sp = TMonoSingleton<SpawnMgr>.S;
            // Out of bounds past ±MaxPosX in x or beyond MaxPosZ ahead; there is no lower z limit.
            if (transform.position.x > sp.MaxPosX || transform.position.x < -sp.MaxPosX || transform.position.z > sp.MaxPosZ)
            {
                Recyle();
            }
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("EnemyTag"))
            {
                var enermy = other.GetComponent<EnermyBase>();
                // Only colliders that carry EnermyBase take damage; other enemy-tagged colliders
                // are ignored.
                if (enermy)
                {
                    enermy.Hit(m_Damage);
                    Recyle(true);
                }
            }            
        }

        void Recyle(bool withAudio = false)
        {
            if (withAudio) 
            {
                TDPlaneTable.PlaySoundByPlane(this.m_TdPlane.id);    
            }
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
            TMonoSingleton<EffectControl>.S.PlayEff(transform.position, "Eff_bullect_bmb");
        }

        /// <summary>
        /// Releases the FollowObject children so they stop following, then returns the sprite
        /// allocated in Shoot to the pool.
        /// </summary>
        public override void OnReset2Cache()
        {
            if(sprite)
            {
                var f = sprite.GetComponentsInChildren<FollowObject>();
                for (int i = 0; i < f.Length; i++) {
                    f[i].Recyle();
                }
                TMonoSingleton<GameObjectPoolMgr>.S.Recycle(sprite);                
            }
        }
    }
}
