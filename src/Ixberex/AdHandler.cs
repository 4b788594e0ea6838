using System;

namespace Ixberex
{
    /// <summary>
    /// One ad unit of a placement. The subclasses load and show through the SDK and report its
    /// events through the Handle* methods; the show result (shown, clicked, rewarded) goes to the
    /// ShowAd callback once, when the ad closes. A reward reported more than once (e.g. on video
    /// completion and on the reward itself) counts once.
    /// </summary>
    public class AdHandler
    {
        protected AdConfig m_Config;
        protected AdState m_AdState = AdState.None;

        private Action<bool, bool, bool> m_OnShowResult;
        private bool m_IsWaitingResult;
        private bool m_IsShown;
        private bool m_IsClicked;
        private bool m_IsRewarded;

        public virtual bool isAdReady
        {
            get { return m_AdState == AdState.Loaded; }
        }

        public virtual void InitHandler(AdConfig config, AdInterface adInterface)
        {
            m_Config = config;
        }

        public bool PreLoadAd()
        {
            AdState lastState = m_AdState;
            m_AdState = AdState.Loading;
            if (DoPreLoadAd())
            {
                return true;
            }
            // Nothing was loaded: keep the state it had, unless the SDK already answered.
            if (m_AdState == AdState.Loading)
            {
                m_AdState = lastState;
            }
            return false;
        }

        /// <summary>
        /// Shows the ad when it is ready; onResult gets (shown, clicked, rewarded), at once with
        /// all false when it is not.
        /// </summary>
        public bool ShowAd(Action<bool, bool, bool> onResult)
        {
            if (!isAdReady)
            {
                Log.w("{0} is not ready", this);
                if (onResult != null)
                {
                    onResult(false, false, false);
                }
                return false;
            }
            m_OnShowResult = onResult;
            m_IsWaitingResult = true;
            m_IsShown = false;
            m_IsClicked = false;
            m_IsRewarded = false;
            Log.i("Show {0}", this);
            if (DoShowAd())
            {
                return true;
            }
            ReportShowResult();
            return false;
        }

        protected virtual bool DoPreLoadAd()
        {
            return false;
        }

        protected virtual bool DoShowAd()
        {
            return false;
        }

        protected virtual void HandleOnAdLoaded()
        {
            m_AdState = AdState.Loaded;
            Log.i("{0} loaded", this);
        }

        protected virtual void HandleOnAdFailedToLoad(string error)
        {
            m_AdState = AdState.Failed;
            Log.w("{0} failed to load: {1}", this, error);
        }

        protected virtual void HandleOnAdOpened()
        {
            m_IsShown = true;
        }

        protected virtual void HandleOnAdClick()
        {
            m_IsClicked = true;
        }

        protected virtual void HandleOnAdRewarded()
        {
            m_IsRewarded = true;
        }

        protected virtual void HandleOnAdClosed()
        {
            if (m_AdState == AdState.Loaded)
            {
                m_AdState = AdState.None;
            }
            ReportShowResult();
        }

        /// <summary>
        /// Hands the result of the current show to its callback, once.
        /// </summary>
        protected void ReportShowResult()
        {
            if (!m_IsWaitingResult)
            {
                return;
            }
            m_IsWaitingResult = false;
            Action<bool, bool, bool> callback = m_OnShowResult;
            m_OnShowResult = null;
            Log.i("{0} result: shown {1}, clicked {2}, rewarded {3}", this, m_IsShown, m_IsClicked, m_IsRewarded);
            if (callback != null)
            {
                callback(m_IsShown, m_IsClicked, m_IsRewarded);
            }
        }

        public override string ToString()
        {
            return GetType().Name + ":" + (m_Config != null ? m_Config.id : string.Empty);
        }
    }
}
