/*
 * Manages the plane-merge grid. It keeps every GridItem by id, an id-sorted list of empty grids,
 * and a queue of gift-box plane levels waiting for space. Placing a plane writes a GridInfo into
 * saved GameData and attaches it to a grid. Merge animates two same-level planes, removes both
 * infos, frees the moved grid and places the next level on the target. Each change to the empty
 * list also places queued gifts, sends ForceUpdatePrice and refreshes the trash colour. Double-tap
 * merges and a timed auto-merge pick their pairs from the saved grid info.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
namespace SydaTia.Game
{
    public class MergeMgr : TSingleton<MergeMgr>
    {
        /// <summary>
        /// Kept sorted by Id ascending, so AddNewPlane fills the lowest-id empty grid of the
        /// requested type first.
        /// </summary>
        List<GridItem> m_EmptyLstGrid = new List<GridItem>();
        /// <summary>
        /// Keyed by GridItem.Id. Dictionary.Add throws on a duplicate id, and the indexers used
        /// below throw KeyNotFoundException for an unknown id.
        /// </summary>
        Dictionary<int, GridItem> m_DicAllGridItem = new Dictionary<int, GridItem>();
        /// <summary>
        /// Plane levels from gift boxes, held until a spawn grid is empty.
        /// </summary>
        Queue<int> m_QueGiftBox = new Queue<int>();
        private static System.Comparison<GridItem> s_IdComparison;
        /// <summary>
        /// -1 means no auto-merge timer is running.
        /// </summary>
        int m_TimerAutoMerge = -1;

        public bool CanShoot(int id)
        {
            return !m_DicAllGridItem[id].IsLock;
        }

        public void AddDicGridItem(GridItem grid)
        {
            m_DicAllGridItem.Add(grid.Id, grid);
        }

        public void SetGridBoxState(int id, bool isBox)
        {
            m_DicAllGridItem[id].IsBox = isBox;
        }

        public void SetGridLockState(int id, bool isLock)
        {
            m_DicAllGridItem[id].IsLock = isLock;
        }

        /// <summary>
        /// For Spwan, returns a spawn grid that holds a plane; for Shoot, a shoot grid with no
        /// plane. The first match in dictionary enumeration order wins, and any other type, or no
        /// match, yields null.
        /// </summary>
        public GridItem GetGridGuide(GridType type)
        {
            foreach (var grid in m_DicAllGridItem.Values)
            {
                if (type == grid.GridType)
                {
                    if (type == GridType.Spwan && grid.PlanlPrefab != null)
                    {
                        return grid;
                    }
                    else if (type == GridType.Shoot && grid.PlanlPrefab == null)
                    {
                        return grid;
                    }
                }
            }
            return null;
        }

        public void AddEmptyGrid(GridItem item)
        {
            if (!m_EmptyLstGrid.Contains(item))
            {
                m_EmptyLstGrid.Add(item);

                m_EmptyLstGrid.Sort((a, b) => { return a.Id - b.Id; });
            }
            // Every call, even for an item already in the list, tries to place queued gifts, sends
            // ForceUpdatePrice and refreshes the trash colour.
            AddGiftPlane();

            TSingleton<EventSystem>.S.Send(EventID.ForceUpdatePrice);
            CheckGridEnough();
        }

        public void RemoveEmptyGrid(GridItem item)
        {
            if (m_EmptyLstGrid.Contains(item))
            {
                m_EmptyLstGrid.Remove(item);
            }
            TSingleton<EventSystem>.S.Send(EventID.ForceUpdatePrice);
            CheckGridEnough();
        }

        /// <summary>
        /// True when at least one empty spawn grid exists. The loop stops at the first one, so
        /// emptyCount is only 0 or 1. Trash colour is shown only when no spawn grid is free.
        /// </summary>
        public bool CheckGridEnough()
        {
            int emptyCount = 0;
            for (int i = 0; i < m_EmptyLstGrid.Count; i++)
            {
                if (m_EmptyLstGrid[i].GridType == GridType.Spwan)
                {
                    emptyCount++;
                    break;
                }
            }
            if (emptyCount > 0)
            {
                PlaneGridMgr.S.StopTrashColor();
            }
            else
            {
                PlaneGridMgr.S.ShowTrashColor();
            }

            return emptyCount > 0;
        }

        public void AddGiftBoxCount(int result)
        {
            m_QueGiftBox.Enqueue(result);
            AddGiftPlane();
        }

        void AddGiftPlane()
        {
            // Stops when the queue is empty or no empty spawn grid remains. Each dequeued level is
            // placed as a BigBox on the lowest-id empty spawn grid.
            while (m_QueGiftBox.Count > 0 && CheckEmptySpawnGrid())
            {
                int level = m_QueGiftBox.Dequeue();
                AddNewPlane(level, -1, GridType.Spwan, BoxType.BigBox);
            }
        }

        bool CheckEmptySpawnGrid()
        {
            bool useable = false;
            for (int i = 0; i < m_EmptyLstGrid.Count; i++)
            {
                if (m_EmptyLstGrid[i].GridType == GridType.Spwan)
                {
                    useable = true;
                    break;
                }
            }

            return useable;
        }

        /// <summary>
        /// With gridId &gt;= 0, the plane is written straight into that grid, whether or not it is
        /// in the empty list. Otherwise the first empty grid of the given type in id order is used.
        /// Returns null when nothing matches, including when the empty list is empty.
        /// </summary>
        public GridInfo AddNewPlane(int level, int gridId = -1, GridType type = GridType.Spwan, BoxType box = BoxType.None, bool isDoubleTap = false)
        {
            GridInfo info = null;
            if (gridId >= 0)
            {
                info = DataClassHandler<GameData>.data.AddNewGridInfo(gridId, level, type);
                m_DicAllGridItem[gridId].SetInfo(info, box, isDoubleTap);
                return info;
            }

            if (m_EmptyLstGrid.Count <= 0)
            {
                return info;
            }
            for (int i = 0; i < m_EmptyLstGrid.Count; i++)
            {
                if (m_EmptyLstGrid[i].GridType == type)
                {
                    if (gridId < 0 || m_EmptyLstGrid[i].Id == gridId)
                    {
                        info = DataClassHandler<GameData>.data.AddNewGridInfo(m_EmptyLstGrid[i].Id, level, type);
                        m_EmptyLstGrid[i].SetInfo(info, box, isDoubleTap);
                        return info;
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Returns false without merging when the target is null (the plane is put back on its own
        /// grid) or when the pair does not match: either info is missing, the levels differ, it is
        /// the same grid, or the target is a box. In the mismatch case, the planes are swapped if
        /// needSwitch is true. On success it returns true at once while the animation runs. For
        /// example, two level-3 planes leave the move grid empty and a level-4 plane on the target,
        /// keeping the target's grid type.
        /// </summary>
        public bool Merge(GridItem move, GridItem target, bool needSwitch = true, bool isDoubleTap = false)
        {
            if (target == null)
            {
                move.SetPrefab(move.PlanlPrefab, false, false, false);
                return false;
            }
            if (move.Info == null || target.Info == null || move.Info.level != target.Info.level || move == target || target.IsBox)
            {
                if (needSwitch)
                {
                    SwitchPlane(move, target);
                }
                return false;
            }
            else
            {
                AudioMgr.S.PlaySound("levelup");
                // Locked grids are skipped by CanShoot, GetSameGridWithId and the non-forced
                // GetSameGridItem while the animation plays.
                move.IsLock = true;
                target.IsLock = true;
                move.PlanlPrefab.transform.DOMove(target.PlanlPrefab.transform.position, 0.1f).OnComplete(() =>
                {
                    Sequence seq = DOTween.Sequence();
                    seq.Append(move.PlanlPrefab.transform.DOMove(target.PlanlPrefab.transform.position, 0.1f)).Join(target.PlanlPrefab.transform.DOLocalMove(target.PlanlPrefab.transform.localPosition + new Vector3(1, 0, 0), 0.15f).SetLoops(2, LoopType.Yoyo)).Join(move.PlanlPrefab.transform.DOLocalMove(move.PlanlPrefab.transform.localPosition + new Vector3(-1, 0, 0), 0.15f).SetLoops(2, LoopType.Yoyo)).OnComplete(() =>
                    {
                        // Level and type are read here, before the infos are removed and the
                        // prefabs cleared.
                        int nextLevel = move.Info.level + 1;
                        GridType targetType = target.GridType;

                        DataClassHandler<GameData>.data.RemoveGridInfo(move.Info);
                        DataClassHandler<GameData>.data.RemoveGridInfo(target.Info);



                        GameObjectPoolMgr.S.Recycle(move.PlanlPrefab.gameObject);
                        GameObjectPoolMgr.S.Recycle(target.PlanlPrefab.gameObject);
                        move.SetPrefab(null, false, false, false);
                        target.SetPrefab(null, false, false, false);

                        // The move grid is freed first, which may also place a queued gift there.
                        // The new plane still lands on the target, because its id is passed
                        // explicitly.
                        AddEmptyGrid(move);
                        AddNewPlane(nextLevel, target.Id, targetType, BoxType.None, isDoubleTap);
                        EffectControl.S.PlayEff(target.transform.position, "Eff_Merge");

                        TSingleton<EventSystem>.S.Send(EventID.CheckMerge);
                    });
                });
                return true;
            }
        }

        /// <summary>
        /// Removes the plane's saved info, returns its object to the pool and marks the grid empty;
        /// move must hold a plane.
        /// </summary>
        public void DeletePlane(GridItem move)
        {
            DataClassHandler<GameData>.data.RemoveGridInfo(move.Info);
            GameObjectPoolMgr.S.Recycle(move.PlanlPrefab.gameObject);
            move.SetPrefab(null, false, false, false);
            AddEmptyGrid(move);
        }

        /// <summary>
        /// A box target sends the plane back to its own grid. Otherwise both planes animate toward
        /// each other's grids, and on completion their prefabs are swapped. The target is then
        /// marked occupied, and the move grid is marked empty only if the target had no plane.
        /// </summary>
        private void SwitchPlane(GridItem move, GridItem target)
        {
            if (target.IsBox)
            {
                move.SetPrefab(move.PlanlPrefab, false, false, false);
                return;
            }
            if (target.PlanlPrefab != null)
            {
                target.PlanlPrefab.transform.DOMove(move.transform.position, 0.1f);
            }
            move.PlanlPrefab.transform.DOJump(target.transform.position, 1, 1, 0.1f).OnComplete(() =>
            {
                if (target.GridType == GridType.Shoot)
                {
                    AudioMgr.S.PlaySound("put_down_1");
                }
                else
                {
                    AudioMgr.S.PlaySound("put_down_2");
                }
                var originPlane = target.PlanlPrefab;
                target.SetPrefab(move.PlanlPrefab, false, false, false);
                move.SetPrefab(originPlane, false, false, false);
                RemoveEmptyGrid(target);
                if (move.PlanlPrefab == null)
                {
                    AddEmptyGrid(move);
                }
            });
        }

        public void DoubleTapMerge(GridItem item)
        {
            // Ignores null, boxes, empty grids and grids already flagged IsMerge.
            if (item == null || item.IsBox || item.PlanlPrefab == null || item.IsMerge)
            {
                return;
            }
            // Candidates are other unlocked, non-box grids whose saved level equals the tapped
            // plane's level. The first one in saved-list order is moved onto the tapped grid.
            var lst = GetSameGridWithId(item);
            if (lst.Count > 0)
            {
                Merge(lst[0], item, true, true);

                item.IsMerge = true;
            }
        }

        /// <summary>
        /// Cancels any earlier run and sends progress 1. Then, on each timer tick, it merges at
        /// most one pair and sends the remaining fraction (300 - count) / 300f. For example, count
        /// 150 gives 0.5 and count 300 gives 0.
        /// </summary>
        public void AutoMerge()
        {
            Timer.S.Cancel(m_TimerAutoMerge);
            TSingleton<EventSystem>.S.Send(EventID.AutoMerge, 1);
            m_TimerAutoMerge = Timer.S.Post2Really((count) =>
            {
                List<GridItem> sameLst = GetSameGridItem(false);
                if (sameLst != null && sameLst.Count > 1)
                {
                    // When the first of the pair sits on a shoot grid, the second moves onto it,
                    // so the merged plane stays on the shoot grid.
                    if (sameLst[0].GridType == GridType.Shoot)
                    {
                        Merge(sameLst[1], sameLst[0], true);
                    }
                    else
                    {
                        Merge(sameLst[0], sameLst[1], true);
                    }
                }
                TSingleton<EventSystem>.S.Send(EventID.AutoMerge, (300 - count) / 300f);
            }, 1, 300);
        }

        /// <summary>
        /// Matching is by level against item.PlanlPrefab.Info, so item must hold a plane. The
        /// result follows the order of data.gridInfo and may be empty.
        /// </summary>
        private List<GridItem> GetSameGridWithId(GridItem item)
        {
            List<GridItem> lstItem = new List<GridItem>();

            List<GridInfo> lstGridInfo = DataClassHandler<GameData>.data.gridInfo;
            for (int i = 0; i < lstGridInfo.Count; i++)
            {
                if (lstGridInfo[i].id != item.Id && lstGridInfo[i].level == item.PlanlPrefab.Info.level && !m_DicAllGridItem[lstGridInfo[i].id].IsBox && !m_DicAllGridItem[lstGridInfo[i].id].IsLock)
                {
                    lstItem.Add(m_DicAllGridItem[lstGridInfo[i].id]);
                }
            }

            return lstItem;
        }

        /// <summary>
        /// Groups non-shoot infos by level, skipping box or locked grids unless force is true. It
        /// returns the first two grids of the first level group with at least two entries, in
        /// dictionary enumeration order, or null when there is no such group.
        /// </summary>
        public List<GridItem> GetSameGridItem(bool force = false)
        {
            Dictionary<int, List<GridInfo>> dic = new Dictionary<int, List<GridInfo>>();
            List<GridInfo> lstGridInfo = DataClassHandler<GameData>.data.gridInfo;
            for (int i = 0; i < lstGridInfo.Count; i++)
            {
                if (lstGridInfo[i].type == (int)GridType.Shoot)
                {
                    continue;
                }
                if ((m_DicAllGridItem[lstGridInfo[i].id].IsBox || m_DicAllGridItem[lstGridInfo[i].id].IsLock) && !force)
                {
                    continue;
                }

                if (dic.ContainsKey(lstGridInfo[i].level))
                {
                    dic[lstGridInfo[i].level].Add(lstGridInfo[i]);
                }
                else
                {
                    List<GridInfo> lst = new List<GridInfo>();
                    lst.Add(lstGridInfo[i]);
                    dic.Add(lstGridInfo[i].level, lst);
                }
            }

            foreach (int level in dic.Keys)
            {
                if (dic[level].Count > 1)
                {
                    List<GridItem> lstGridItem = new List<GridItem>();
                    lstGridItem.Add(m_DicAllGridItem[dic[level][0].id]);
                    lstGridItem.Add(m_DicAllGridItem[dic[level][1].id]);
                    return lstGridItem;
                }
            }

            return null;
        }

        public BigInteger GetFightValue()
        {
            List<GridInfo> lstGridInfo = DataClassHandler<GameData>.data.gridInfo;
            BigInteger value = 0;
            for (int i = 0; i < lstGridInfo.Count; i++)
            {
                // Each fightValue string is parsed as a float with invariant culture and truncated
                // to long before summing. All grid types are included.
                value += new BigInteger((long)float.Parse(DataClassHandler<GameData>.data.GetPlaneHandlerByLevel(lstGridInfo[i].level).data.fightValue, System.Globalization.CultureInfo.InvariantCulture));
            }

            return value;
        }

        /// <summary>
        /// Infos with type 0 are skipped; the others add the dmg from TDPlaneTable for their level.
        /// </summary>
        public BigInteger GetDmg()
        {
            List<GridInfo> lstGridInfo = DataClassHandler<GameData>.data.gridInfo;
            BigInteger value = new BigInteger(0);
            for (int i = 0; i < lstGridInfo.Count; i++)
            {
                if (lstGridInfo[i].type == 0)
                {
                    continue;
                }
                value += new BigInteger(TDPlaneTable.GetData(lstGridInfo[i].level).dmg);
            }

            return value;
        }

        /// <summary>
        /// Returns every grid whose position lies within 4 world units of attachPos, in dictionary
        /// order; the list may be empty.
        /// </summary>
        public List<GridItem> GetAttachGrid(Vector3 attachPos)
        {
            List<GridItem> lstGridItem = new List<GridItem>();
            foreach (var grid in m_DicAllGridItem.Values)
            {
                if (Vector3.Distance(attachPos, grid.transform.position) < 4f)
                {
                    lstGridItem.Add(grid);
                }
            }

            return lstGridItem;
        }
    }
}
