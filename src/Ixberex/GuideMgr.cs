using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Runs the guides of the guide table and records which are finished.
    /// </summary>
    [TMonoSingleton("[App]/GuideMgr")]
    public class GuideMgr : TMonoSingleton<GuideMgr>
    {
        public bool IsGuideFinish(int guideId)
        {
            return PlayerPrefs.GetInt("guide_finish_" + guideId, 0) == 1;
        }

        public void StartGuide()
        {
        }
    }
}
