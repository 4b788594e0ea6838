/*
 * Picks a wheel reward id at random, weighted by each table row's weight. Each row owns the
 * half-open range from the running total to the total plus its weight, and a random number below
 * the grand total selects the row containing it. Weights 3 and 5 give ranges [0,3) and [3,8).
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;
using System;
namespace SydaTia.Game{
    public class WheelMgr : Ixberex.TSingleton<SydaTia.Game.WheelMgr>
    {
        Dictionary<int,List<int>> m_DicRandomWheel;
        public override void OnSingletonInit()
        {
            base.OnSingletonInit();
            m_DicRandomWheel = new Dictionary<int, List<int>>();
        }
        public int GetRandamRewardId(){
            int allWeight = 0;
            m_DicRandomWheel.Clear ();
            for(int i=0;i<TDWheelTable.count;i++){
                List<int> li = new List<int> ();
                // For the first row, 0 equals allWeight at that point, so both branches give the
                // same range.
                if (i == 0){
                    li.Add (0);
                    li.Add (allWeight + TDWheelTable.dataList [i].weight);
                }else{
                    li.Add (allWeight);
                    li.Add (allWeight + TDWheelTable.dataList[i].weight);
                }
                allWeight += TDWheelTable.dataList [i].weight;
                m_DicRandomWheel.Add (TDWheelTable.dataList [i].id, li);
            }
            int ramdom = RandomHelper.Range (0, allWeight);
            foreach (int id in m_DicRandomWheel.Keys) {
                if (ramdom >= m_DicRandomWheel [id] [0] && ramdom < m_DicRandomWheel [id] [1])
                    return id;
            }
            // Returned when no range matches, for example when the table is empty.
            return 0;
        }
    }
}
