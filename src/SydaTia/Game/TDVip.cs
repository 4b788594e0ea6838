/*
 * Holds one row of the "vip" table, which its table keys by level. ReadRow routes each cell
 * through the field numbers from GetFieldHeadIndex. Level is read as an int into an EInt, the two
 * percent columns as floats into EFloat fields, and the two cost columns are kept as raw strings.
 * Fields a row lacks stay 0 or null.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public class TDVip
    {
        EInt m_Level = 0;
        EFloat m_Money_Percent = 0f;
        string m_Money_Cost;
        EFloat m_ATK_Percent = 0f;
        string m_ATK_Cost;

        public TDVip()
        {
        }

        public void Reset()
        {
        }
        public int level
        {
            get { return m_Level; }
        }
        public float money_Percent
        {
            get { return m_Money_Percent; }
        }
        public string money_Cost
        {
            get { return m_Money_Cost; }
        }
        public float aTK_Percent
        {
            get { return m_ATK_Percent; }
        }
        public string aTK_Cost
        {
            get { return m_ATK_Cost; }
        }

        /// <summary>
        /// Loops until MoreFieldOnRow returns -1, using filedIndex to turn each returned column
        /// position into a number 0-4. For example, a column mapped to 3 is read with ReadFloat
        /// into m_ATK_Percent. Any other number makes no read call.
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
                        m_Money_Percent = dataR.ReadFloat();
                        break;
                    case 2:
                        m_Money_Cost = dataR.ReadString();
                        break;
                    case 3:
                        m_ATK_Percent = dataR.ReadFloat();
                        break;
                    case 4:
                        m_ATK_Cost = dataR.ReadString();
                        break;
                    default:
                        // ignore field
                        break;
                }
            }
        }
        /// <summary>
        /// Header names are matched case-sensitively; each number must match a case in ReadRow, and
        /// Add throws on a repeated header.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> Result = new Dictionary<string, int>(5);
            Result.Add("Level", 0);
            Result.Add("Money_Percent", 1);
            Result.Add("Money_Cost", 2);
            Result.Add("ATK_Percent", 3);
            Result.Add("ATK_Cost", 4);
            return Result;
        }
    }
}
