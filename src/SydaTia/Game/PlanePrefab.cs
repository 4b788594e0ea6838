/*
 * Holds the model shown for a cell's plane or gift box, swaps it when data changes, and aims and
 * fires at enemies from shooting cells. SetData binds a GridInfo, subscribes to rotation events
 * and info changes, and for boxes schedules an automatic Open through the Timer. Open clears the
 * box and lock state in MergeMgr, cancels that timer and swaps in the plane model.
 * ChangePlaneModel recycles the current pooled model before allocating one chosen by box type or
 * plane level. OnReset2Cache drops the info when the object returns to the pool.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PlanePrefab : PoolObjectComponent
    {
        [SerializeField]
        private Transform m_FirePos;
        [SerializeField]
        private Animation m_Anim;
        private GameObject m_ObjPlane;
        private GridInfo m_Info;
        private int m_IntTimerOpen = -1;
        private BoxType m_BoxType = BoxType.None;

        public GridInfo Info
        {
            get { return m_Info; }
        }

        public void SetData(GridInfo info,BoxType box = BoxType.None)
        {
            // Unregistering before registering means a pooled object that is reused and given new
            // data keeps a single subscription.
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.UpdatePlaneRotation, UpdatePlaneRotation);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.UpdatePlaneRotation, UpdatePlaneRotation);
            m_Info = info;
            // Any change reported by the info rebuilds the model.
            m_Info.RegistAction(() =>
            {
                ChangePlaneModel();
            });
            transform.eulerAngles = new Vector3(23,0,0);
            m_BoxType = box;
            if (box != BoxType.None)
            {
                // The timer id is kept so that a manual Open can cancel the pending automatic
                // open.
                m_IntTimerOpen = TMonoSingleton<Timer>.S.Post2Scale((count) =>
                {
                    Open();
                }, 5);
            }
            ChangePlaneModel();
        }

        public void PlayShakeAnim()
        {
            m_Anim.Play();
        }

        public void Open()
        {
            TSingleton<EventSystem>.S.Send(EventID.CheckBoxCount);
            TMonoSingleton<AudioMgr>.S.PlaySound("box_open");
            TMonoSingleton<Timer>.S.Cancel(m_IntTimerOpen);
            transform.DOKill();
            transform.eulerAngles = new Vector3(23, 0, 0);
            string icon = DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(m_Info.level).data.icon;
            
            TSingleton<MergeMgr>.S.SetGridBoxState(m_Info.id, false);
            TSingleton<MergeMgr>.S.SetGridLockState(m_Info.id, false);
            // Opening a free box clears TimerControllMgr's FreeBox flag.
            if (m_BoxType == BoxType.Free)
            {
                TSingleton<TimerControllMgr>.S.FreeBox = false;
            }

            // The box type is cleared before ChangePlaneModel so that it allocates the plane model
            // rather than a box.
            m_BoxType = BoxType.None;
            ChangePlaneModel();
        }

        private void UpdatePlaneRotation(int key,params object[] para)
        {
            if (m_Info == null)
            {
                return;
            }
            
            // Only Shoot cells aim and fire. The event arguments are the cell id, the target enemy
            // and the damage, in that order.
            if (m_Info.type != (int)GridType.Shoot)
            {
                return;
            }
            
            // para[0]'s string form must parse as an int, and only the plane whose info id matches
            // it reacts.
            int index = int.Parse(para[0].ToString());
            EnermyBase enermy = (EnermyBase) para[1];
            if (index == m_Info.id)
            {
                if (TSingleton<MergeMgr>.S.CanShoot(m_Info.id))
                {
                    // Kills running tweens, resets the local position, turns toward the enemy over
                    // 0.3s at the plane's own height while keeping the 23-degree tilt, then kicks
                    // back 0.3 along the backward direction.
                    transform.DOKill();
                    transform.localPosition = new Vector3(0,-0.203f, m_Info.type == (int)GridType.Spwan?0:-0);
                    var pos = new Vector3(enermy.transform.position.x, transform.position.y,
                        enermy.transform.position.z);
                    Vector3 dir = pos - transform.position;
                    Quaternion q = Quaternion.LookRotation(dir);
                    transform.DORotate(new Vector3(q.eulerAngles.x + 23, q.eulerAngles.y, q.eulerAngles.z),
                        0.3f);
                    Vector3 localDir = transform.parent.InverseTransformDirection(transform.forward);
                    transform.DOPunchPosition(localDir * -0.3f, 0.1f, 1,1);
                    Fire(enermy, new BigInteger(para[2].ToString()));
                }
            }
        }


        void Fire(EnermyBase target,BigInteger dmg)
        {
            // The rate is split into numerator and denominator strings so that BigInteger damage
            // can be scaled with integer maths; e.g. "3" and "2" turn 100 damage into 300 / 2 =
            // 150.
            string[] rate = GameExtensions.dicimalToFraction(TMonoSingleton<TowerMgr>.S.PowerRate);
            TMonoSingleton<SpawnMgr>.S.CreateBullect(dmg * int.Parse(rate[0]) / int.Parse(rate[1]), m_FirePos.position, target,transform.eulerAngles.z,m_Info.level);
        }

        private void ChangePlaneModel()
        {
            // Recycling first leaves at most one model attached to this holder.
            if (m_ObjPlane)
            {
                TMonoSingleton<GameObjectPoolMgr>.S.Recycle(m_ObjPlane);
                m_ObjPlane = null;
            }

            // Free boxes use the small box prefab, and every other box type uses the big one.
            if (m_BoxType == BoxType.None)
            {
                m_ObjPlane =
                    TMonoSingleton<GameObjectPoolMgr>.S.Allocate(
                        DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(m_Info.level).data.modelName);
            }
            else if(m_BoxType == BoxType.Free)
            {
                m_ObjPlane =
                    TMonoSingleton<GameObjectPoolMgr>.S.Allocate(
                        "giftBoxPrefab");
            }else
            {
                m_ObjPlane =
                    TMonoSingleton<GameObjectPoolMgr>.S.Allocate(
                        "giftBoxPrefabBig");
            }
            // Zero local offsets and unit scale let the holder's own tilt and scale apply to the
            // model.
            m_ObjPlane.transform.parent = transform;
            m_ObjPlane.transform.localPosition = Vector3.zero;
            m_ObjPlane.transform.localEulerAngles = Vector3.zero;
            m_ObjPlane.transform.localScale = Vector3.one;
        }

        public override void OnReset2Cache()
        {
            base.OnReset2Cache();
            // With no info, UpdatePlaneRotation returns early, although the event subscription
            // remains.
            m_Info = null;
        }
    }
}
