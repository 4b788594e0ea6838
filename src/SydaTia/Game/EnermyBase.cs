/*
 * Drives one pooled enemy. InitValue sets it up from its table row. Each frame, Update moves the
 * enemy toward negative z, steers it away from neighbours it has recorded, clamps it to the lane
 * and checks whether it has reached the tower. Hit accumulates damage until the hp is used up; Die
 * then drops coins, adds experience, splits the enemy into two smaller ones, optionally respawns a
 * copy and returns this object to the pool.
 */
using System.Collections.Generic;
using DG.Tweening;
using Ixberex;
using QuickEngine.Extensions;
using UnityEngine;

namespace SydaTia.Game
{
    public class EnermyBase : MonoBehaviour
    {
        [SerializeField]
        Transform m_TransRotateMesh;
        [SerializeField]
        Transform m_TransMonsMesh;
        [SerializeField]
        Animation m_Animation;
        [SerializeField]
        ParticleSystem m_OnHitPar;
        [SerializeField]
        ParticleSystem[] m_TrailPar;
        [SerializeField]
        TrailRenderer[] m_TrailRenderers;
        public TMPro.TextMeshPro m_Txt;
        protected float m_SpeedMultiplier = 1f;
        protected Vector3 m_TargetMovement;
        /// <summary>
        /// Neighbours this enemy must steer away from. Filled by CheckCollider from triggers and
        /// overlap queries, and pruned in Update and OnTriggerExit.
        /// </summary>
        public List<EnermyBase> m_ColliderEnermy = new List<EnermyBase>();
        /// <summary>
        /// Push added by nearby deaths through AddForce; it decays toward zero in Update.
        /// </summary>
        protected Vector3 m_ExternalForce = Vector3.zero;
        protected Vector3 currentMovement;
        protected int m_EnermyId;
        protected float m_Speed;
        protected bool m_IsDie;
        public bool m_ForceDirection;
        bool m_NeedReSpwan;
        /// <summary>
        /// Total hp for this life. m_InitHitHp is the damage taken so far, and the label shows
        /// their difference.
        /// </summary>
        protected BigInteger m_InitHp = 10;
        protected BigInteger m_InitHitHp = 0;
        float m_Timer;
        protected float m_SpeedScale = 1f;
        float m_SpeedScaleCare = 1f;

        float m_Size;
        protected virtual void OnEnable()
        {
            this.m_SpeedScale = 1f;
            TSingleton<EventSystem>.S.Register(EventID.DestoryAllEnermy, DestoryAllEnermy);
        }

        protected virtual void OnDisable()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.DestoryAllEnermy, DestoryAllEnermy);
        }

        /// <summary>
        /// Unlike Die, the destroy-all path drops piggy coins worth three times the initial hp and
        /// neither splits nor respawns.
        /// </summary>
        void DestoryAllEnermy(int key, params object[] para)
        {
            TMonoSingleton<EffectControl>.S.PlayEff(transform.position, "bomb0");

            for (int i = 0; i < m_TrailRenderers.Length; i++) {
                m_TrailRenderers [i].Clear ();
            }
            TMonoSingleton<SpawnMgr>.S.CreateCoins(transform.position, m_EnermyId + 1, m_InitHp * 3, CoinType.Piggy);
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
        }

        public void InitValue(int enermyId, BigInteger hp,bool needReSpawn,string decorate)
        {
            foreach (AnimationState state in m_Animation)
            {
                // Animation speed falls as the id rises: id 0 gives 2.0, id 2 gives 1.6 and id 5
                // gives 1.0.
                state.speed = 1 + (10-enermyId*2)*0.1f;  
                state.normalizedTime = RandomHelper.Range(0.0f, state.length);  
            }
            m_Txt.enabled = TMonoSingleton<GameplayMgr>.S.isShowHp;
            m_Txt.color = Helper.String2ColorHex(Define.ENERMY_FONT_COLOR[RandomHelper.Range(0,Define.ENERMY_FONT_COLOR.Length)]);
            for (int i = 0; i < m_TrailRenderers.Length; i++)
            {
                m_TrailRenderers[i].Clear();
                // Only the trail whose index equals the enemy id is shown; ids past the array
                // length show none.
                m_TrailRenderers[i].gameObject.SetActive(enermyId==i);
            }
            // Every per-life field is reset here because the object is reused from the pool.
            m_NeedReSpwan = needReSpawn;
            m_InitHp = hp;
            m_IsDie = false;
            m_EnermyId = enermyId;
            m_InitHitHp = 0;
            m_ColliderEnermy = new List<EnermyBase>();
            m_SpeedMultiplier = 1;
            m_TargetMovement = Vector3.zero;
            currentMovement = Vector3.zero;
            m_Size = TDEnermyTable.GetData(enermyId).size;
            transform.localScale = new Vector3(m_Size,m_Size,m_Size);
            // Base speed covers 7 units in the table's moveTime, times 1.2; for example, moveTime
            // 2 gives 7 / 2 * 1.2 = 4.2.
            m_Speed = 7f / TDEnermyTable.GetData(m_EnermyId).moveTime * 1.2f;
            this.UpdateTxt();
            m_TransRotateMesh.localEulerAngles = new Vector3(RandomHelper.Range(0, 360), RandomHelper.Range(0, 360), RandomHelper.Range(0, 360));
            this.UpdateMesh();
        }

        public List<EnermyBase> ColliderEnermy
        {
            get
            {
                return m_ColliderEnermy;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            EnermyBase enermyComponent = other.GetComponent<EnermyBase>();
            CheckCollider(enermyComponent);
        }

        /// <summary>
        /// Records the other enemy only when it is behind this one in z. On equal z it is recorded
        /// only if the other has not already recorded this one, so a tied pair is not recorded both
        /// ways.
        /// </summary>
        void CheckCollider(EnermyBase component)
        {
            if (component != null && component != this)
            {
                Vector3 positionOfOther = component.transform.position;
                if (positionOfOther.z < transform.position.z)
                {
                    if (m_ColliderEnermy.Contains(component) == false)
                    {
                        m_ColliderEnermy.Add(component);
                    }
                }
                else if (positionOfOther.z == transform.position.z)
                {
                    if (component.m_ColliderEnermy.Contains(this) == false && m_ColliderEnermy.Contains(component) == false)
                    {
                        m_ColliderEnermy.Add(component);
                    }
                }
            }

        }

        void SearchColliderEnermy()
        {
            // The box half-extent is scale.x / 2 on each axis, matching the enemy's uniform size.
            // Enemies it finds pass through the same filter as trigger hits.
            Collider[] colliders = Physics.OverlapBox(transform.position, Vector3.one * transform.localScale.x / 2);
            for (int i = 0; i < colliders.Length; i++)
            {
                EnermyBase enermyComponent = colliders[i].transform.GetComponent<EnermyBase>();
                CheckCollider(enermyComponent);
            }
        }


        void OnTriggerExit(Collider other)
        {
            EnermyBase enermyComponent = other.GetComponent<EnermyBase>();
            if (enermyComponent != null)
            {
                m_ColliderEnermy.Remove(enermyComponent);
            }
        }
        private void UpdateTxtDir()
        {
            // Turns the hp label toward the camera in pitch only. It also spins the rotating mesh
            // by half the table's rotateSpeed each frame, with no deltaTime scaling.
            Vector3 delta = TMonoSingleton<GameCamMgr>.S.gameplayCamera.transform.position - (m_Txt.transform.position);
            Quaternion lookToward = Quaternion.LookRotation(delta);
            m_Txt.transform.eulerAngles = new Vector3(-lookToward.eulerAngles.x, 0f, 0);
            m_TransRotateMesh.Rotate((-Vector3.right) * TDEnermyTable.GetData(m_EnermyId).rotateSpeed * 0.5f, Space.Self);
        }
#region ACtion
        protected virtual void Update()
        {
            // Runs before the state checks, so the label and the spin still update when the level
            // is lost or time is stopped.
            UpdateTxtDir();
            if (TSingleton<LevelMgr>.S.LevelState == LevelState.Die)
            {
                m_Timer = 0;
                return;
            }
            if (Time.timeScale <= 0|| Time.deltaTime<=0) {
                return;
            }
            // Past the table's edgeZ with no neighbours, the enemy is moved back to a fresh spawn
            // position.
            if (transform.position.z > TDEnermyTable.GetData(m_EnermyId).edgeZ && m_ColliderEnermy.Count <= 0)
            {
                transform.position = TMonoSingleton<SpawnMgr>.S.GetRandomSpawnPos(m_EnermyId);
                m_ColliderEnermy.Clear();
            }
            // No neighbours: look for overlaps, and move straight toward -z at base speed.
            if (m_ColliderEnermy.Count == 0)
            {
                SearchColliderEnermy();
                m_TargetMovement = Vector3.back;
                m_SpeedMultiplier = 1;
            }
            else
            {
                // The loop runs backward because entries are removed by index. A neighbour is
                // dropped when its flat xz distance exceeds both scales plus 1. It is also dropped
                // when it is now ahead in z with m_ForceDirection false; in that case this enemy
                // is added to the neighbour's own list instead.
                for (int i = m_ColliderEnermy.Count - 1; i >= 0; i--)
                {
                    Vector3 positionOfOther = m_ColliderEnermy[i].transform.position;
                    float distance = Vector3.Distance(new Vector3(positionOfOther.x, 0, positionOfOther.z), new Vector3(transform.position.x, 0, transform.position.z));
                    if (distance > (transform.localScale.x + m_ColliderEnermy[i].transform.localScale.x + 1))
                    {
                        m_ColliderEnermy.RemoveAt(i);
                    }
                    else if (positionOfOther.z > transform.position.z && m_ColliderEnermy[i].m_ForceDirection == false)
                    {

                        if (m_ColliderEnermy[i].ColliderEnermy.Contains(this) == false)
                        {
                            m_ColliderEnermy[i].ColliderEnermy.Add(this);
                        }
                        m_ColliderEnermy.RemoveAt(i);
                    }
                }
                Vector3 totalColliderEnermyPos = Vector3.zero;
                for (int i = 0; i < m_ColliderEnermy.Count; i++)
                {
                    totalColliderEnermyPos += m_ColliderEnermy[i].transform.position;
                }
                totalColliderEnermyPos = totalColliderEnermyPos / m_ColliderEnermy.Count;


                // Move directly away from the neighbours' average position, with the z part damped
                // to 80%, at four times speed.
                Vector3 escapeDir = -(totalColliderEnermyPos - transform.position).normalized;
                escapeDir.z *= 0.8f;
                m_TargetMovement = escapeDir;
                m_SpeedMultiplier = 4;
            }

            // The push shrinks by a fraction 4 * deltaTime each frame, for example to about 93% at
            // 60 fps.
            m_ExternalForce = Vector3.Lerp(m_ExternalForce, Vector3.zero, Time.deltaTime * 4);
            m_TargetMovement = m_TargetMovement.normalized * m_SpeedMultiplier * m_Speed*1.2f;
            // The lerp factor dt * 10 / (dt * 60) reduces to 1/6. Velocity therefore closes a
            // sixth of the gap each frame whatever the frame time, and the external push is then
            // added.
            currentMovement = Vector3.Lerp(currentMovement, m_TargetMovement, Time.deltaTime * (10 / (Time.deltaTime*60))) + m_ExternalForce;

            transform.Translate(currentMovement * Time.deltaTime * m_SpeedScale * m_SpeedScaleCare);
            Vector3 pos = transform.position;
            // Keeps x within [scale - 6, 6 - scale], for example ±4.5 for size 1.5, and pins the
            // height to the table's defaultHeight.
            pos.x = Mathf.Clamp(pos.x, transform.localScale.x - 6, 6 - transform.localScale.x);
            pos.y = TDEnermyTable.GetData(m_EnermyId).defaultHeight;
            transform.position = pos;
            UpdateDisplay(transform.position.z < 24f);

            // Checked every frame the enemy is at or past the tower's DiePostionZ.
            if (transform.position.z <= TMonoSingleton<TowerMgr>.S.DiePostionZ)
            {
                TMonoSingleton<SpawnMgr>.S.GradeDie();
            }
        }
        #endregion

        protected void UpdateDisplay(bool isShowObj)
        {
        }

        /// <summary>
        /// Pushes each enemy found within a sphere of radius scale.x with magnitude 0.15, pointing
        /// away from this one. A target less than 1 unit ahead in z is treated as exactly 1 ahead,
        /// so the push always has a +z part.
        /// </summary>
        void RepulseOtherEnemies()
        {
            RaycastHit[] hits = Physics.SphereCastAll(transform.position, transform.localScale.x, Vector3.forward, 0.01f);
            for (int i = 0; i < hits.Length; i++)
            {
                EnermyBase enermy = hits[i].collider.GetComponent<EnermyBase>();
                if (enermy)
                {
                    Vector3 targetPosition = enermy.transform.position;
                    targetPosition.z = Mathf.Max(transform.position.z + 1, targetPosition.z);
                    float distanceZ = targetPosition.z - transform.position.z;
                    float angle = Mathf.Atan2(distanceZ, targetPosition.x - transform.position.x);
                    enermy.AddForce(new Vector3(Mathf.Cos(angle) * 0.15f, 0 , Mathf.Sin(angle) * 0.15f));
                }
            }
        }

        /// <summary>
        /// Spawns two non-respawning enemies of the next lower id. Index 0 lands half a scale to
        /// the left; index 1 lands 0 to 0.25 of the scale to the right. Both land 0.25 to 0.4 of
        /// the scale ahead in z; for example, scale 2 gives x -1 and 0..0.5, and z +0.5..+0.8.
        /// </summary>
        void GenerateSubEnemies(int sizeId)
        {
            float distance = transform.localScale.x / 2;
            for (int i = 0; i < 2; i++)
            {
                int index = i % 2;
                EnermyBase subEnemy = TMonoSingleton<SpawnMgr>.S.SpawnEnemy(sizeId - 1, false);
                Vector3 spawnPosition = transform.position + new Vector3((0 - transform.localScale.x) * 0.5f + distance * RandomHelper.Range(1.0f, 1.5f) * index, 0, transform.localScale.x * 0.5f - distance * RandomHelper.Range(0.2f, 0.5f));
                spawnPosition.y = TDEnermyTable.GetData(sizeId - 1).defaultHeight;
                subEnemy.transform.position = spawnPosition;
            }
        }

        void AddForce(Vector3 force)
        {
            m_ExternalForce += force;
        }

        public virtual void Hit(BigInteger damage)
        {
            if (m_IsDie)
            {
                return;
            }
            // Id 0 dies on any hit. Its coins and experience come from the damage dealt rather
            // than from its hp, and it never splits.
            if (m_EnermyId == 0)
            {
                TMonoSingleton<SpawnMgr>.S.CreateCoins(transform.position, m_EnermyId + 1, damage*2, CoinType.Coin);
                DataClassHandler<GameData>.data.AddExp(damage);
                Die();
                return;
            }
            m_InitHitHp += damage;
            // On the killing blow, coins are based on twice the initial hp and experience on the
            // hp itself; for example, hp 50 gives coins for 100.
            if (m_InitHitHp >= m_InitHp)
            {
                TMonoSingleton<SpawnMgr>.S.CreateCoins(transform.position, m_EnermyId + 1, m_InitHp*2, CoinType.Coin);
                DataClassHandler<GameData>.data.AddExp(m_InitHp);
                if (m_EnermyId > 0)
                {
                    GenerateSubEnemies(m_EnermyId);
                }
                Die();
                return;
            }

            // A hit that does not kill stops any running tween and resets the size first, so
            // repeated hits do not stack the squash. It then squashes the enemy for 0.1 s.
            transform.DOKill();
            transform.localScale = new Vector3(m_Size, m_Size, m_Size);
            transform.DOScale(new Vector3(m_Size + 0.1f, m_Size - 0.1f, m_Size), 0.1f).OnComplete(() =>
            {
                transform.localScale = new Vector3(m_Size, m_Size, m_Size);
            });
            m_OnHitPar.Stop(true, ParticleSystemStopBehavior.StopEmitting);
            m_OnHitPar.Play(true);
            this.UpdateTxt();
        }

        protected void UpdateTxt() {
            // Remaining hp in short form; id 0 shows no text.
            m_Txt.text = m_EnermyId == 0 ? string.Empty : BigIntToShortHelper.BigToShortString(m_InitHp - m_InitHitHp, string.Empty, BigIntToShortHelper.ShortType.ShortLine);
        }

        long CalReward()
        {
            return 0;
        }
        /// <summary>
        /// Nearby enemies are pushed before this object is pooled. After that, m_IsDie makes Hit
        /// return immediately until InitValue clears it.
        /// </summary>
        void Die()
        {
            TSingleton<EventSystem>.S.Send(EventID.CheckBrickSnowCount);
            m_TransRotateMesh.DOKill();
            if (m_NeedReSpwan)
            {
                TMonoSingleton<SpawnMgr>.S.SpawnEnemy(m_EnermyId, true);
            }
            TMonoSingleton<EffectControl>.S.PlayEff(transform.position, "bomb0");
            RepulseOtherEnemies();
            m_ColliderEnermy = new List<EnermyBase>();
            TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
            TMonoSingleton<SpawnMgr>.S.FreeDiamondCheck(transform.position);
            m_IsDie = true;
        }

        void UpdateMesh()
        {
            // Id 0 shows the rotating mesh; every other id shows the monster mesh.
            m_TransMonsMesh.gameObject.SetActive(m_EnermyId > 0);
            m_TransRotateMesh.gameObject.SetActive(m_EnermyId == 0);
        }

    }
}
