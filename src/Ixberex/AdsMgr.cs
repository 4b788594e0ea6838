using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The ads: Init creates and starts the ad SDK adapter named by the ads config
    /// (adapterClassName, by reflection); InitAllAdData reads the placements. Once both ran, every
    /// placement gets one handler per ad unit, preloaded. Placements are shown by id (ShowAd).
    /// </summary>
    public class AdsMgr : TSingleton<AdsMgr>
    {
        private AbstractAdsAdapter m_Adapter;
        private readonly Dictionary<string, AdInterface> m_AdInterfaces = new Dictionary<string, AdInterface>();
        private readonly Dictionary<string, List<AdHandler>> m_Handlers = new Dictionary<string, List<AdHandler>>();
        private bool m_IsAdDataInit;

        /// <summary>
        /// Set when the player has no-ads; nothing sells it here, so it stays false.
        /// </summary>
        public bool isNoAdsMode { get; private set; }

        public void Init()
        {
            if (m_Adapter != null)
            {
                return;
            }
            SDKAdapterConfig config = SDKConfig.S.adsConfig;
            if (config == null || !config.isEnable)
            {
                Log.w("AdsMgr: ads are disabled");
                return;
            }
            Type type = Type.GetType(config.adapterClassName);
            if (type == null || !typeof(AbstractAdsAdapter).IsAssignableFrom(type))
            {
                Log.e("AdsMgr: no ad adapter class " + config.adapterClassName);
                return;
            }
            AbstractAdsAdapter adapter = (AbstractAdsAdapter)Activator.CreateInstance(type);
            if (!adapter.InitAdapter(SDKConfig.S, config))
            {
                return;
            }
            m_Adapter = adapter;
            CreateAllHandlers();
        }

        public void InitAllAdData()
        {
            m_AdInterfaces.Clear();
            foreach (AdInterface adInterface in SDKConfig.S.adInterfaces)
            {
                m_AdInterfaces[adInterface.id] = adInterface;
            }
            m_IsAdDataInit = true;
            Log.i("AdsMgr: {0} ad placements", m_AdInterfaces.Count);
            CreateAllHandlers();
        }

        public bool IsAdReady(string placementID)
        {
            return FindReadyHandler(placementID) != null;
        }

        /// <summary>
        /// Shows the first ready ad unit of the placement; tag says where in the game it is shown.
        /// onResult gets (shown, clicked, rewarded) when the ad closes, or all false at once when no
        /// ad is ready.
        /// </summary>
        public bool ShowAd(string placementID, string tag, Action<bool, bool, bool> onResult)
        {
            AdHandler handler = FindReadyHandler(placementID);
            if (handler == null)
            {
                Log.w("AdsMgr: no ad ready for {0} ({1})", placementID, tag);
                if (onResult != null)
                {
                    onResult(false, false, false);
                }
                return false;
            }
            Log.i("AdsMgr: show {0} for {1}", placementID, tag);
            return handler.ShowAd(onResult);
        }

        private AdHandler FindReadyHandler(string placementID)
        {
            List<AdHandler> handlers;
            if (string.IsNullOrEmpty(placementID) || !m_Handlers.TryGetValue(placementID, out handlers))
            {
                return null;
            }
            foreach (AdHandler handler in handlers)
            {
                if (handler.isAdReady)
                {
                    return handler;
                }
            }
            return null;
        }

        private void CreateAllHandlers()
        {
            if (m_Adapter == null || !m_IsAdDataInit)
            {
                return;
            }
            foreach (AdInterface adInterface in m_AdInterfaces.Values)
            {
                if (m_Handlers.ContainsKey(adInterface.id))
                {
                    continue;
                }
                List<AdHandler> handlers = new List<AdHandler>();
                m_Handlers[adInterface.id] = handlers;
                foreach (AdConfig adConfig in adInterface.adConfigs)
                {
                    AdHandler handler = m_Adapter.CreateHandler(adInterface.adType);
                    if (handler == null)
                    {
                        Log.w("AdsMgr: {0} has no {1} handler", m_Adapter.adPlatform, adInterface.adType);
                        continue;
                    }
                    handler.InitHandler(adConfig, adInterface);
                    handlers.Add(handler);
                    handler.PreLoadAd();
                }
            }
        }
    }
}
