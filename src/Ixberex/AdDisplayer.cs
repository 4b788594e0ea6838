using System;

namespace Ixberex
{
    /// <summary>
    /// Shows an ad placement from game code:
    /// AdDisplayer.Builder().SetOnAdShowResultCallback(cb).SetPlacementID("MainInter").Show(tag).
    /// The callback gets (shown, clicked, rewarded, placementID) once the ad is over, or all false
    /// at once when no ad is ready. The ad itself is drawn by the SDK, so this is not a panel.
    /// </summary>
    public class AdDisplayer
    {
        private string m_PlacementID;
        private Action<bool, bool, bool, string> m_OnAdShowResult;

        public static AdDisplayer Builder()
        {
            return new AdDisplayer();
        }

        public AdDisplayer SetOnAdShowResultCallback(Action<bool, bool, bool, string> callback)
        {
            m_OnAdShowResult = callback;
            return this;
        }

        public AdDisplayer SetPlacementID(string placementID)
        {
            m_PlacementID = placementID;
            return this;
        }

        public void Show(string tag)
        {
            string placementID = m_PlacementID;
            Action<bool, bool, bool, string> callback = m_OnAdShowResult;
            AdsMgr.S.ShowAd(placementID, tag, (shown, clicked, rewarded) =>
            {
                if (callback != null)
                {
                    callback(shown, clicked, rewarded, placementID);
                }
            });
        }
    }
}
