/*
 * Keeps the saved upgrade list for one belong key in step with the upgrade table, and maps each
 * item key to its handler. The constructor initialises the saved entries, drops those without
 * table data and maps the rest. InitAsTable then adds any table row for this key that is still
 * missing, and GetHandlerByKey looks handlers up by key.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class UpgradeInfoHelper
    {
        List<UpgradeInfo> m_UpgradeInfoList = null;
        string m_BelongKey;

        Dictionary<string, UpgradeHandler> m_UpgradeHandlerMap;

        public UpgradeInfoHelper(string belongKey, List<UpgradeInfo> infoList)
        {
            m_BelongKey = belongKey;
            m_UpgradeInfoList = infoList;
            m_UpgradeHandlerMap = new Dictionary<string, UpgradeHandler>();
            for (int index = 0; index < m_UpgradeInfoList.Count; ++index)
            {
                m_UpgradeInfoList[index].Init(false);
                // An item no longer in the table is dropped from the save.
                if (m_UpgradeInfoList[index].GetData() == null)
                {
                    // Stepping index back keeps the element that shifted into this slot from being
                    // skipped.
                    m_UpgradeInfoList.RemoveAt(index--);
                    continue;
                }
                // Dictionary.Add throws on a duplicate key, so two saved entries sharing a table
                // key make construction fail.
                m_UpgradeHandlerMap.Add(m_UpgradeInfoList[index].GetData().key, m_UpgradeInfoList[index].GetHandler());
            }
        }

        /// <summary>
        /// Returns true when any item was added. Items are added to the same list object the
        /// constructor received, so the caller's list changes too.
        /// </summary>
        public bool InitAsTable()
        {
            List<TDUpgradeItem> upgradeItemList = TDUpgradeItemTable.dataList;
            bool dirty = false;
            for (int i = 0; i < upgradeItemList.Count; i++)
            {
                TDUpgradeItem item = upgradeItemList[i];
                if (item.belong == m_BelongKey && !m_UpgradeHandlerMap.ContainsKey(item.key))
                {
                    AddItem(item);
                    dirty = true;
                }
            }
            return dirty;
        }

        /// <summary>
        /// An unknown key falls back to the handler stored under the last list entry's item ID in
        /// string form, which finds one only when some item's key equals that string. The fallback
        /// indexes the last entry, so the list must not be empty when the key is missing.
        /// </summary>
        public UpgradeHandler GetHandlerByKey(string key)
        {
            UpgradeHandler result;
            if (m_UpgradeHandlerMap.TryGetValue(key, out result))
            {
                return result;
            }
            else if (m_UpgradeHandlerMap.TryGetValue(m_UpgradeInfoList[m_UpgradeInfoList.Count - 1].m_ItemID.ToString(), out result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        protected void AddItem(TDUpgradeItem data)
        {
            UpgradeInfo upgradeInfo = new UpgradeInfo();
            upgradeInfo.SetItemID(data.id);
            // New entries are initialised with true, while saved entries in the constructor use
            // false.
            upgradeInfo.Init(true);
            m_UpgradeInfoList.Add(upgradeInfo);
            m_UpgradeHandlerMap.Add(data.key, upgradeInfo.GetHandler());
        }

    }

}
