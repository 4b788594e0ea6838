/*
 * Holds one row of the "wheel" table. GetFieldHeadIndex names its ten columns and their field
 * numbers, and ReadRow uses the per-column numbers derived from them to store each cell. Id,
 * Amount, Weight and RewardCount are read as ints into EInt fields. The other six, including
 * WheelCount, are kept as raw strings. Reset is an empty hook the table calls after adding the
 * row.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public class TDWheel
    {
        /// <summary>
        /// Any column missing from a row leaves its field at these defaults: 0 for EInt, null for
        /// strings.
        /// </summary>
        EInt m_Id = 0;
        string m_Tips;
        string m_TitleIcon;
        string m_DesIcon;
        string m_HandlerName;
        EInt m_Amount = 0;
        EInt m_Weight = 0;
        string m_CheckMethod;
        string m_WheelCount;
        EInt m_RewardCount = 0;

        public TDWheel()
        {
        }

        public void Reset()
        {
        }
        public int id
        {
            get { return m_Id; }
        }
        public string tips
        {
            get { return m_Tips; }
        }
        public string titleIcon
        {
            get { return m_TitleIcon; }
        }
        public string desIcon
        {
            get { return m_DesIcon; }
        }
        public string handlerName
        {
            get { return m_HandlerName; }
        }
        public int amount
        {
            get { return m_Amount; }
        }
        public int weight
        {
            get { return m_Weight; }
        }
        public string checkMethod
        {
            get { return m_CheckMethod; }
        }
        public string wheelCount
        {
            get { return m_WheelCount; }
        }
        public int rewardCount
        {
            get { return m_RewardCount; }
        }

        /// <summary>
        /// Reads the current row cell by cell until MoreFieldOnRow returns -1, which ends the row.
        /// The returned value indexes filedIndex, and the entry there picks the case. For example,
        /// an entry of 6 reads an int into m_Weight, while an entry of 8 reads a string into
        /// m_WheelCount. Entries outside 0-9 make no read call, and each case's read method must
        /// match how its column is stored.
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
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_Tips = dataR.ReadString();
                        break;
                    case 2:
                        m_TitleIcon = dataR.ReadString();
                        break;
                    case 3:
                        m_DesIcon = dataR.ReadString();
                        break;
                    case 4:
                        m_HandlerName = dataR.ReadString();
                        break;
                    case 5:
                        m_Amount = dataR.ReadInt();
                        break;
                    case 6:
                        m_Weight = dataR.ReadInt();
                        break;
                    case 7:
                        m_CheckMethod = dataR.ReadString();
                        break;
                    case 8:
                        m_WheelCount = dataR.ReadString();
                        break;
                    case 9:
                        m_RewardCount = dataR.ReadInt();
                        break;
                    default:
                        // ignore field
                        break;
                }
            }
        }
        /// <summary>
        /// Header text is matched case-sensitively against these keys; capacity 10 equals the entry
        /// count, and a repeated key makes Add throw.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> Result = new Dictionary<string, int>(10);
            Result.Add("Id", 0);
            Result.Add("Tips", 1);
            Result.Add("TitleIcon", 2);
            Result.Add("DesIcon", 3);
            Result.Add("HandlerName", 4);
            Result.Add("Amount", 5);
            Result.Add("Weight", 6);
            Result.Add("CheckMethod", 7);
            Result.Add("WheelCount", 8);
            Result.Add("RewardCount", 9);
            return Result;
        }
    }
}
