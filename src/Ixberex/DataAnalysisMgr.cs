using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Analytics: every event is written to the log; nothing is sent over the network.
    /// </summary>
    public class DataAnalysisMgr : TMonoSingleton<DataAnalysisMgr>
    {
        private const string DAILY_EVENT_KEY = "DataAnalysis_Daily_";

        public void Init()
        {
            Log.i("Init[DataAnalysisMgr] events are logged, not sent");
        }

        public void CustomEvent(string eventId, string label)
        {
            Log.i("[Analytics] {0}: {1}", eventId, label);
        }

        /// <summary>
        /// Logs the event at most once a day (the day it was last logged is kept in PlayerPrefs).
        /// </summary>
        public void CustomEventDailySingle(string eventId)
        {
            string today = DateTime.Now.ToString("yyyyMMdd");
            string key = DAILY_EVENT_KEY + eventId;
            if (PlayerPrefs.GetString(key, string.Empty) == today)
            {
                return;
            }
            PlayerPrefs.SetString(key, today);
            Log.i("[Analytics] {0} (daily)", eventId);
        }

        public void CustomEventDic(string eventId, Dictionary<string, string> data)
        {
            StringBuilder builder = new StringBuilder();
            if (data != null)
            {
                foreach (KeyValuePair<string, string> pair in data)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append(pair.Key).Append('=').Append(pair.Value);
                }
            }
            Log.i("[Analytics] {0}: {1}", eventId, builder.ToString());
        }
    }
}
