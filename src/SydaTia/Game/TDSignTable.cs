using UnityEngine;
using System.Collections;using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDSignTable
    {
        private static void CompleteRowAdd(TDSign tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "sign");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDSign.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDSign memberInstance = new TDSign();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDSign", ""));
        }

        private static void OnAddRow(TDSign memberInstance)
        {
            int key = memberInstance.id;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDSign", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDSign> m_DataCache = new Dictionary<int, TDSign>();
        static List<TDSign> m_DataList = new List<TDSign>();

        public static List<TDSign> dataList
        {
            get { return m_DataList; }
        }

        public static TDSign GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDSign"));
            return null;
        }

    }

    public class TDTask
    {
        EInt m_Id = 0;
        string m_Title;
        string m_Des;
        string m_Handler;
        string m_QuestGoal;
        string m_RewardType;
        string m_RewardValue;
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
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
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

    public static class TDTaskTable
    {
        static Dictionary<int, TDTask> m_DicAchieve;
        public static Dictionary<int, TDTask> GetDicAchieve
        {
            get { return m_DicAchieve; }
        }
        static Dictionary<int, TDTask> m_DicDaily;
        public static Dictionary<int, TDTask> GetDicDaily
        {
            get { return m_DicDaily; }
        }

        private static void CompleteRowAdd(TDTask tdData)
        {

        }

        public static void InitQuest()
        {
            m_DicDaily = new Dictionary<int, TDTask>();
            m_DicAchieve = new Dictionary<int, TDTask>();

            for (int i = 0; i < m_DataList.Count; i++)
            {
                if (m_DataList[i].tag < 0)
                {
                    m_DicAchieve.Add(m_DataList[i].id, m_DataList[i]);
                }
                else
                {
                    m_DicDaily.Add(m_DataList[i].id, m_DataList[i]);
                }
            }
        }

        public static TDTask GetAchieve(int id)
        {
            return m_DicAchieve.ContainsKey(id) ? m_DicAchieve[id] : null;
        }

        public static TDTask GetDaily(int id)
        {
            return m_DicDaily.ContainsKey(id) ? m_DicDaily[id] : null;
        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "task");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDTask.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDTask memberInstance = new TDTask();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDTask", ""));
        }

        private static void OnAddRow(TDTask memberInstance)
        {
            int key = memberInstance.id;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDTask", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDTask> m_DataCache = new Dictionary<int, TDTask>();
        static List<TDTask> m_DataList = new List<TDTask>();

        public static List<TDTask> dataList
        {
            get { return m_DataList; }
        }

        public static TDTask GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDTask"));
            return null;
        }

    }

    public class TDTmpDelete
    {
        EInt m_Level = 0;
        EInt m_Damge_Value = 0;
        EInt m_Hp_foot = 0;
        EInt m_Hp_top = 0;

        public TDTmpDelete()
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

    public static class TDTmpDeleteTable
    {
        private static void CompleteRowAdd(TDTmpDelete tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "tmp_delete");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDTmpDelete.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDTmpDelete memberInstance = new TDTmpDelete();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDTmpDelete", ""));
        }

        private static void OnAddRow(TDTmpDelete memberInstance)
        {
            int key = memberInstance.level;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDTmpDelete", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDTmpDelete> m_DataCache = new Dictionary<int, TDTmpDelete>();
        static List<TDTmpDelete> m_DataList = new List<TDTmpDelete>();

        public static List<TDTmpDelete> dataList
        {
            get { return m_DataList; }
        }

        public static TDTmpDelete GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDTmpDelete"));
            return null;
        }

    }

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

    public static class TDTmpDTable
    {
        private static void CompleteRowAdd(TDTmpD tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "tmp_d");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDTmpD.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDTmpD memberInstance = new TDTmpD();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDTmpD", ""));
        }

        private static void OnAddRow(TDTmpD memberInstance)
        {
            int key = memberInstance.level;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDTmpD", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDTmpD> m_DataCache = new Dictionary<int, TDTmpD>();
        static List<TDTmpD> m_DataList = new List<TDTmpD>();

        public static List<TDTmpD> dataList
        {
            get { return m_DataList; }
        }

        public static TDTmpD GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDTmpD"));
            return null;
        }

    }

    public class TDUpgradeItem
    {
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
                    default:
                        // ignore field
                        break;
                }
            }
        }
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

    public static class TDUpgradeItemTable
    {
        private static void CompleteRowAdd(TDUpgradeItem tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "upgradeItem");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDUpgradeItem.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDUpgradeItem memberInstance = new TDUpgradeItem();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDUpgradeItem", ""));
        }

        private static void OnAddRow(TDUpgradeItem memberInstance)
        {
            int key = memberInstance.id;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDUpgradeItem", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDUpgradeItem> m_DataCache = new Dictionary<int, TDUpgradeItem>();
        static List<TDUpgradeItem> m_DataList = new List<TDUpgradeItem>();

        public static List<TDUpgradeItem> dataList
        {
            get { return m_DataList; }
        }

        public static TDUpgradeItem GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDUpgradeItem"));
            return null;
        }

    }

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

    public static class TDVipTable
    {
        private static void CompleteRowAdd(TDVip tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "vip");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDVip.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDVip memberInstance = new TDVip();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDVip", ""));
        }

        private static void OnAddRow(TDVip memberInstance)
        {
            int key = memberInstance.level;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDVip", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<int, TDVip> m_DataCache = new Dictionary<int, TDVip>();
        static List<TDVip> m_DataList = new List<TDVip>();

        public static List<TDVip> dataList
        {
            get { return m_DataList; }
        }

        public static TDVip GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDVip"));
            return null;
        }

    }

    public class TDWheel
    {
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
