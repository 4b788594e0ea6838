/*
 * Holds one row of the "task" table. GetFieldHeadIndex maps each column header name to a case
 * number. The table's Parse passes that map to DataStreamReader.GetFieldIndex, which gives
 * filedIndex, and ReadRow uses filedIndex to send each column of the row to its field. Columns
 * missing from the file leave their fields at 0 for the numbers and null for the strings.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public class TDTask
    {
        EInt m_Id = 0;
        string m_Title;
        string m_Des;
        string m_Handler;
        string m_QuestGoal;
        string m_RewardType;
        string m_RewardValue;
        /// <summary>
        /// TDTaskTable.InitQuest uses the sign of this value to put the task into the achievement
        /// set (negative) or the daily set (zero or more).
        /// </summary>
        EInt m_Tag = 0;
        EInt m_QuestLevel = 0;
        EInt m_NeedNew = 0;

        public TDTask()
        {
        }

        public void Reset()
        {
        }
        public int id
        {
            get { return m_Id; }
        }
        public int tag
        {
            get { return m_Tag; }
        }
        public string title
        {
            get { return m_Title; }
        }
        public string des
        {
            get { return m_Des; }
        }
        public string handler
        {
            get { return m_Handler; }
        }
        public int questLevel
        {
            get { return m_QuestLevel; }
        }
        public int needNew
        {
            get { return m_NeedNew; }
        }
        public string questGoal
        {
            get { return m_QuestGoal; }
        }
        public string rewardType
        {
            get { return m_RewardType; }
        }
        public string rewardValue
        {
            get { return m_RewardValue; }
        }

        /// <summary>
        /// Reads fields until MoreFieldOnRow returns -1. Each returned position is turned into a
        /// case number through filedIndex, and any number without a case is passed over.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int iField = 0;
            while (true)
            {
                iField = dataR.MoreFieldOnRow();
                if (iField == -1) break;
                // These case numbers must match the values in GetFieldHeadIndex. A column is only
                // read when both places agree.
                switch (filedIndex[iField])
                {
                    case 0:
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_Tag = dataR.ReadInt();
                        break;
                    case 2:
                        m_Title = dataR.ReadString();
                        break;
                    case 3:
                        m_Des = dataR.ReadString();
                        break;
                    case 4:
                        m_Handler = dataR.ReadString();
                        break;
                    case 5:
                        m_QuestLevel = dataR.ReadInt();
                        break;
                    case 6:
                        m_NeedNew = dataR.ReadInt();
                        break;
                    case 7:
                        m_QuestGoal = dataR.ReadString();
                        break;
                    case 8:
                        m_RewardType = dataR.ReadString();
                        break;
                    case 9:
                        m_RewardValue = dataR.ReadString();
                        break;
                    default:
                        // ignore field
                        break;
                }
            }
        }
        /// <summary>
        /// The keys must match the table's header text exactly. A new column needs a key here and a
        /// matching case in ReadRow.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // The capacity of 10 equals the number of entries added below.
            Dictionary<string, int> Result = new Dictionary<string, int>(10);
            Result.Add("Id", 0);
            Result.Add("Tag", 1);
            Result.Add("Title", 2);
            Result.Add("Des", 3);
            Result.Add("Handler", 4);
            Result.Add("QuestLevel", 5);
            Result.Add("NeedNew", 6);
            Result.Add("QuestGoal", 7);
            Result.Add("RewardType", 8);
            Result.Add("RewardValue", 9);
            return Result;
        }
    }
}
