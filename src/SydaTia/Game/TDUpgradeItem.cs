/*
 * Holds one row of the "upgradeItem" data table as read-only values. GetFieldHeadIndex maps each
 * column header to a field number, and the table's parser turns that into a per-column index
 * array. ReadRow then uses that array to route each cell of the current row into its backing
 * field. Integer cells go through ReadInt into EInt fields and come back out as int; every other
 * cell is kept as its raw string, with no number parsing.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public class TDUpgradeItem
    {
        /// <summary>
        /// A field whose column is absent from a row keeps its default here: 0 for the EInt fields
        /// and null for the strings.
        /// </summary>
        EInt m_Id = 0;
        string m_Key;
        string m_Belong;
        string m_Handler;
        string m_ButtonUpdater;
        string m_InitValue;
        string m_ValueRate;
        string m_InitPrice;
        string m_PriceRate;
        string m_FightValue;
        string m_CannonName;
        string m_Icon;
        string m_ModelName;
        string m_EffectName;
        string m_Des;
        string m_SubDes;
        EInt m_StarPrice = 0;
        EInt m_UnlockReqLv = 0;
        EInt m_CostType = 0;

        public TDUpgradeItem()
        {
        }

        /// <summary>
        /// Empty hook that TDUpgradeItemTable.Parse calls after OnAddRow, on kept rows and on
        /// dropped duplicates alike.
        /// </summary>
        public void Reset()
        {
        }
        public int id
        {
            get { return m_Id; }
        }
        public string key
        {
            get { return m_Key; }
        }
        public string belong
        {
            get { return m_Belong; }
        }
        public string handler
        {
            get { return m_Handler; }
        }
        public string buttonUpdater
        {
            get { return m_ButtonUpdater; }
        }
        public string initValue
        {
            get { return m_InitValue; }
        }
        public string valueRate
        {
            get { return m_ValueRate; }
        }
        public string initPrice
        {
            get { return m_InitPrice; }
        }
        public string priceRate
        {
            get { return m_PriceRate; }
        }
        public int starPrice
        {
            get { return m_StarPrice; }
        }
        public string fightValue
        {
            get { return m_FightValue; }
        }
        public string cannonName
        {
            get { return m_CannonName; }
        }
        public string icon
        {
            get { return m_Icon; }
        }
        public string modelName
        {
            get { return m_ModelName; }
        }
        public string effectName
        {
            get { return m_EffectName; }
        }
        public int unlockReqLv
        {
            get { return m_UnlockReqLv; }
        }
        public int costType
        {
            get { return m_CostType; }
        }
        public string des
        {
            get { return m_Des; }
        }
        public string subDes
        {
            get { return m_SubDes; }
        }

        /// <summary>
        /// Reads cells of the current row until MoreFieldOnRow returns -1. Each returned value is a
        /// column position that indexes filedIndex, and the entry there is a field number from
        /// GetFieldHeadIndex. For example, an entry of 9 is read with ReadInt into m_StarPrice. The
        /// read call is chosen by field number alone, so each case must use the call that matches
        /// how its column is stored.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int iField = 0;
            while (true)
            {
                iField = dataR.MoreFieldOnRow();
                if (iField == -1) break;
                // A column position at or past filedIndex.Length throws IndexOutOfRangeException
                // here, so filedIndex must cover every column the reader reports.
                switch (filedIndex[iField])
                {
                    case 0:
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_Key = dataR.ReadString();
                        break;
                    case 2:
                        m_Belong = dataR.ReadString();
                        break;
                    case 3:
                        m_Handler = dataR.ReadString();
                        break;
                    case 4:
                        m_ButtonUpdater = dataR.ReadString();
                        break;
                    case 5:
                        m_InitValue = dataR.ReadString();
                        break;
                    case 6:
                        m_ValueRate = dataR.ReadString();
                        break;
                    case 7:
                        m_InitPrice = dataR.ReadString();
                        break;
                    case 8:
                        m_PriceRate = dataR.ReadString();
                        break;
                    case 9:
                        m_StarPrice = dataR.ReadInt();
                        break;
                    case 10:
                        m_FightValue = dataR.ReadString();
                        break;
                    case 11:
                        m_CannonName = dataR.ReadString();
                        break;
                    case 12:
                        m_Icon = dataR.ReadString();
                        break;
                    case 13:
                        m_ModelName = dataR.ReadString();
                        break;
                    case 14:
                        m_EffectName = dataR.ReadString();
                        break;
                    case 15:
                        m_UnlockReqLv = dataR.ReadInt();
                        break;
                    case 16:
                        m_CostType = dataR.ReadInt();
                        break;
                    case 17:
                        m_Des = dataR.ReadString();
                        break;
                    case 18:
                        m_SubDes = dataR.ReadString();
                        break;
                    // Field numbers outside 0-18 land here, and no read call is made for that
                    // cell.
                    default:
                        // ignore field
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a new dictionary on each call, mapping header text to the numbers that ReadRow's
        /// switch uses. Keys use the default case-sensitive comparer, so "id" would not match "Id".
        /// Capacity 19 equals the entry count. A new header needs both a new number and a matching
        /// case, and Add throws ArgumentException on a repeated key.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> Result = new Dictionary<string, int>(19);
            Result.Add("Id", 0);
            Result.Add("Key", 1);
            Result.Add("Belong", 2);
            Result.Add("Handler", 3);
            Result.Add("ButtonUpdater", 4);
            Result.Add("InitValue", 5);
            Result.Add("ValueRate", 6);
            Result.Add("InitPrice", 7);
            Result.Add("PriceRate", 8);
            Result.Add("StarPrice", 9);
            Result.Add("FightValue", 10);
            Result.Add("CannonName", 11);
            Result.Add("Icon", 12);
            Result.Add("ModelName", 13);
            Result.Add("EffectName", 14);
            Result.Add("UnlockReqLv", 15);
            Result.Add("CostType", 16);
            Result.Add("Des", 17);
            Result.Add("SubDes", 18);
            return Result;
        }
    }
}
