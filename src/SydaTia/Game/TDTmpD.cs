/*
 * Holds one row of the "tmp_d" table with four integer columns: Level, Damge_Value, Hp_foot and
 * Hp_top. Level is also the key TDTmpDTable files the row under. ReadRow sends each column to its
 * field through the case numbers from GetFieldHeadIndex, and a column missing from the file leaves
 * its field at 0.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public class TDTmpD
    {
        EInt m_Level = 0;
        EInt m_Damge_Value = 0;
        EInt m_Hp_foot = 0;
        EInt m_Hp_top = 0;

        public TDTmpD()
        {
        }

        public void Reset()
        {
        }
        public int level
        {
            get { return m_Level; }
        }
        public int damge_Value
        {
            get { return m_Damge_Value; }
        }
        public int hp_foot
        {
            get { return m_Hp_foot; }
        }
        public int hp_top
        {
            get { return m_Hp_top; }
        }

        /// <summary>
        /// Reads until MoreFieldOnRow returns -1. filedIndex turns each column position into one of
        /// the case numbers below.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int iField = 0;
            while (true)
            {
                iField = dataR.MoreFieldOnRow();
                if (iField == -1) break;
                switch (filedIndex[iField])
                {
                    case 0:
                        m_Level = dataR.ReadInt();
                        break;
                    case 1:
                        m_Damge_Value = dataR.ReadInt();
                        break;
                    case 2:
                        m_Hp_foot = dataR.ReadInt();
                        break;
                    case 3:
                        m_Hp_top = dataR.ReadInt();
                        break;
                    default:
                        // ignore field
                        break;
                }
            }
        }
        /// <summary>
        /// The keys must match the header text exactly and the values must match the cases in
        /// ReadRow. Capacity 4 equals the number of entries.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> Result = new Dictionary<string, int>(4);
            Result.Add("Level", 0);
            Result.Add("Damge_Value", 1);
            Result.Add("Hp_foot", 2);
            Result.Add("Hp_top", 3);
            return Result;
        }
    }
}
