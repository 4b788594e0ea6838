using System;
using System.Collections.Generic;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Loads every table from Resources/Table/&lt;name&gt; (a text asset) and parses it with its table's
    /// metaData, then joins what the game reads after loading (the task dictionaries, the plane sounds).
    /// LoadTableNode adds it and waits for isTableLoadFinish.
    /// </summary>
    public class TableModule : AbstractModule
    {
        private const string TABLE_FOLDER = "Table/";

        private bool m_IsTableLoadFinish;

        public bool isTableLoadFinish
        {
            get { return m_IsTableLoadFinish; }
        }

        private static List<TDTableMetaData> GetAllTables()
        {
            return new List<TDTableMetaData>
            {
                TDConstTable.metaData,
                TDLanguageTable.metaData,
                TDPlaneTable.metaData,
                TDGradeTable.metaData,
                TDEnermyTable.metaData,
                TDCannonBoxTable.metaData,
                TDCannonUnlockTable.metaData,
                TDFreeLevelUpTable.metaData,
                TDSignTable.metaData,
                TDTaskTable.metaData,
                TDTmpDeleteTable.metaData,
                TDTmpDTable.metaData,
                TDUpgradeItemTable.metaData,
                TDVipTable.metaData,
                TDWheelTable.metaData,
            };
        }

        protected override void OnComAwake()
        {
            Log.i("Init[{0}]", GetType().Name);
            LoadAllTables();
        }

        private void LoadAllTables()
        {
            foreach (TDTableMetaData table in GetAllTables())
            {
                LoadTable(table);
            }

            TDTaskTable.InitQuest();
            TDPlaneTable.SortAudio();
            // The hit sounds are audio clips: noted so ShootAudioMgr's untyped load gets one.
            foreach (TDPlane plane in TDPlaneTable.dataList)
            {
                plane.LstPlaneAudio.ForEach(sound => TMonoSingleton<ResMgr>.S.LoadAsset(sound, typeof(AudioClip)));
            }

            m_IsTableLoadFinish = true;
        }

        private void LoadTable(TDTableMetaData table)
        {
            TextAsset asset = Resources.Load<TextAsset>(TABLE_FOLDER + table.tableName);
            if (asset == null)
            {
                Log.e("Table file missing: {0}{1}", TABLE_FOLDER, table.tableName);
                return;
            }

            try
            {
                table.onParse(asset.bytes);
            }
            catch (Exception ex)
            {
                Log.e("Table {0} failed to parse: {1}", table.tableName, ex);
            }
        }
    }
}
