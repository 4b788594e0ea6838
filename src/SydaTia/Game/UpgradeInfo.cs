/*
 * Stores one upgrade item's id and level, and its price as a decimal string. Init must run before
 * the handler or price is used: it loads the table row, logs and stops on an unknown id, raises a
 * negative level to 0, creates the handler named by the row and caches its price. AddItemLevel
 * raises the level and reads the price again from the handler.
 */
using QuickEngine.Extensions;
using Ixberex;

namespace SydaTia.Game
{
    public class UpgradeInfo : IDataClass
    {
        public int m_ItemID;
        public int m_ItemLevel = -1;
        string m_Price;

        private TDUpgradeItem m_Data;
        UpgradeHandler m_Handler;

        public UpgradeInfo()
        {
            this.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }

        public void Init(bool newPlayer)
        {
            this.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
            m_Data = TDUpgradeItemTable.GetData(m_ItemID);
            if (m_Data == null)
            {
                // On an unknown id, the handler stays unset and no price is cached.
                Log.e("Invalid UpgradeItem:" + m_ItemID);
                return;
            }

            if (m_ItemLevel < 0)
            {
                m_ItemLevel = 0;
            }

            m_Handler = GameExtensions.CreateHandler<UpgradeHandler>(m_Data.handler);
            m_Handler.SetInfo(m_Data, this);
            CalculatePrice();
        }

        public UpgradeHandler GetHandler()
        {
            return m_Handler;
        }

        public TDUpgradeItem GetData()
        {
            return m_Data;
        }

        public int GetItemID()
        {
            return this.m_ItemID;
        }

        public void SetItemID(int id)
        {
            m_ItemID = id;
            SetDataDirty();
        }

        public void AddItemLevel(int level)
        {
            // Zero or negative amounts are ignored, so the level never goes down here.
            if (level <= 0)
            {
                return;
            }
            m_ItemLevel += level;
            CalculatePrice();
            SetDataDirty();
        }

        public int GetItemLevel()
        {
            return m_ItemLevel;
        }

        public BigInteger GetPrice()
        {
            return new BigInteger(m_Price);
        }

        void CalculatePrice()
        {
            m_Price = m_Handler.Price.ToString();
        }
    }
    
}
