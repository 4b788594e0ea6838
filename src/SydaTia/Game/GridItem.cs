/*
 * Represents one board cell that may hold a plane or a gift box, and handles drag, drop, merge and
 * box-opening input for it. Init loads the saved GridInfo for the cell's id and type. SetInfo
 * fills a pooled holder and passes it to SetPrefab, which registers the info with TowerMgr, places
 * the object and tells MergeMgr whether the cell is empty. m_IsLock blocks dragging while an
 * object animates in or is being dragged. OnEndDrag snaps the object back, opens the delete panel
 * or asks MergeMgr to merge with the target cell.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class GridItem : MonoBehaviour
    {
        private GridType m_Type;
        private int m_Id;
        private PlanePrefab m_PlanePrefab;
        private bool m_IsLock;
        private bool m_IsMerge;
        private bool m_IsBox;
        /// <summary>
        /// This is the base scale of the held object; Init resets it to 1.7 for Shoot cells and 1.5
        /// for all others.
        /// </summary>
        private Vector3 m_InitScale = new Vector3(1.5f,1.5f,1.5f);

        public bool IsLock
        {
            get { return m_IsLock; }
            set { m_IsLock = value;}
        }

        public bool IsMerge
        {
            get { return m_IsMerge; }
            set {m_IsMerge = value;}
        }

        public bool IsBox
        {
            get { return m_IsBox; }
            set {m_IsBox = value;}
        }

        public GridInfo Info
        {
            get
            {
                if (m_PlanePrefab == null)
                {
                    return null;
                }
                return m_PlanePrefab.Info;
            }
        }

        public PlanePrefab PlanlPrefab
        {
            get { return m_PlanePrefab; }
        }

        public int Id {
            get { return m_Id; }
        }

        public GridType GridType
        {
            get { return m_Type; }
        }

        public void Init(int id,GridType type)
        {
            m_Id = id;
            m_Type = type;
            m_InitScale = m_Type == GridType.Shoot ? Vector3.one * 1.7f : Vector3.one * 1.5f;
            GridInfo info = DataClassHandler<GameData>.data.GetGridInfo(id, type);
            SetInfo(info);
        }

        public void SetPrefab(PlanePrefab prefab, bool isBox = false, bool withAnim = false, bool isDoubleTap = false)
        {
            // Locks the cell first. With a null prefab it registers null info and returns, so an
            // empty cell stays locked.
            m_IsBox = isBox;
            m_IsLock = true;
            TMonoSingleton<TowerMgr>.S.RegistGridInfo(m_Id, m_Type, prefab == null ? null : prefab.Info);
            if (prefab == null)
            {
                m_PlanePrefab = null;
                return;
            }
            m_PlanePrefab = prefab;
            // Stops tweens left over from earlier, such as a box wobble, before the object is
            // reparented and repositioned.
            m_PlanePrefab.transform.DOKill();
            m_PlanePrefab.Info.SetGrid(m_Id,(int)m_Type);
            m_PlanePrefab.transform.parent = transform;
            m_PlanePrefab.transform.eulerAngles = new Vector3(23, 0, 0);
            var isDef = m_Type == GridType.Spwan;
            // Both branches give z = 0, so Spwan cells and other cells rest at the same offset.
            Vector3 pos = new Vector3(0,-0.203f, isDef?0:-0);
            m_PlanePrefab.transform.localScale = m_InitScale;
            // A box drops in from local z 17 over 0.4s and then wobbles with no end; this method
            // never unlocks a box cell.
            if (isBox)
            {
                m_PlanePrefab.transform.localPosition = new Vector3(0, 0, 17);
                m_PlanePrefab.transform.DOLocalMove(pos, 0.4f).OnComplete(() =>
                {
                    m_PlanePrefab.transform.DOPunchRotation(new Vector3(0, 0, 10), 1, 4, 1).SetLoops(-1);
                });
            }
            else
            {
                m_PlanePrefab.transform.localPosition = pos;
                if (withAnim)
                {
                    // Three 0.2s yoyo scale pulses (0.9, 1.1 and 0.9 of the base) run for 0.6s,
                    // alongside a 0.6s shake that starts at time 0. The cell unlocks only when the
                    // whole sequence finishes.
                    DOTween.Sequence()
                        .Append(m_PlanePrefab.transform.DOScale(m_InitScale * 0.9f, 0.1f).SetLoops(2, LoopType.Yoyo))
                        .Append(m_PlanePrefab.transform.DOScale(m_InitScale * 1.1f, 0.1f).SetLoops(2, LoopType.Yoyo))
                        .Append(m_PlanePrefab.transform.DOScale(m_InitScale * 0.9f, 0.1f).SetLoops(2, LoopType.Yoyo))
                        .Insert(0, m_PlanePrefab.transform.DOShakeRotation(0.6f, 15f, 8, 90))
                        .OnComplete(() =>
                        {
                            m_IsLock = false;
                            // A double-tap placement also clears the merge flag, but only after
                            // the placement ends.
                            if (isDoubleTap)
                            {
                                m_IsMerge = false;
                            }
                        });
                }
                else
                {
                    m_IsLock = false;
                    if (isDoubleTap)
                    {
                        m_IsMerge = false;
                    }
                }
            }
        }

        public void SetInfo(GridInfo info,BoxType box = BoxType.None, bool isDoubleTap = false)
        {
            if (info != null)
            {
                // The pooled holder gets its data and box type, and any box type other than None
                // goes through SetPrefab's box path.
                m_PlanePrefab = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("planeParent").GetComponent<PlanePrefab>();
                m_PlanePrefab.SetData(info, box);
                SetPrefab(m_PlanePrefab, box != BoxType.None, true, isDoubleTap);
                // A filled cell leaves MergeMgr's empty set, and an emptied cell joins it.
                TSingleton<MergeMgr>.S.RemoveEmptyGrid(this);
            }
            else
            {
                SetPrefab(null);
                TSingleton<MergeMgr>.S.AddEmptyGrid(this);
            }
        }
        
        public void OnBeginDrag()
        {
            // Locked or boxed cells ignore drags. Otherwise the cell stays locked for the whole
            // drag, and the scale is reset after its running tweens are killed.
            if (m_IsLock || m_IsBox)
            {
                return;
            }
            m_IsLock = true;
            PlanePrefab p =transform.GetComponentInChildren<PlanePrefab>();
            p.transform.DOKill();
            p.transform.localScale = m_InitScale;
        }

        public void OnDrag(Vector3 pos)
        {
            // The dragged object follows the pointer's x and z at a fixed height of 0.3.
            m_PlanePrefab.transform.position = new Vector3(pos.x, 0.3f, pos.z);
        }

        /// <summary>
        /// Merges the same way a drop does, except that it passes false as the third argument to
        /// MergeMgr.Merge.
        /// </summary>
        public bool Merge(Transform target)
        {
            return TSingleton<MergeMgr>.S.Merge(this, target.GetComponent<GridItem>(), false);
        }
        
        /// <summary>
        /// No target snaps the object back through SetPrefab, which unlocks the cell. A delete
        /// opens DeletePanel with this cell and leaves it locked. A non-cell target snaps back. A
        /// cell target returns MergeMgr.Merge's result.
        /// </summary>
        public bool OnEndDrag(Transform target, bool isDelete = false)
        {
            if (target == null && !isDelete)
            {
                SetPrefab(m_PlanePrefab);
                return false;
            }
            
            if (isDelete)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.DeletePanel, this);
                return false;
            }
            
            if (target.GetComponent<GridItem>() == null)
            {
                SetPrefab(m_PlanePrefab);
                return false;
            }
            
            GridItem g = target.GetComponent<GridItem>();

            if (g != null)
            {
                return TSingleton<MergeMgr>.S.Merge(this, g);
            }
            return false;
        }

        public void OnPointerClick()
        {
            // Clicking a box opens it and clears the box flag; clicks on other cells do nothing.
            if (m_IsBox)
            {
                PlanePrefab p = transform.GetComponentInChildren<PlanePrefab>();
                p.Open();
                this.m_IsBox = false;
            }
        }
    }
}
