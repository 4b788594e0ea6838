using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// The guide module added by InitModuleNode. It starts GuideMgr once the game has started,
    /// that is once GameplayMgr.InitGameplay has opened GamingPanel.
    /// </summary>
    public class GuideModule : AbstractModule
    {
        private void Update()
        {
            AbstractPanel gamingPanel = TMonoSingleton<UIMgr>.S.FindPanel(UIID.GamingPanel);
            if (gamingPanel == null || !gamingPanel.isOpen)
            {
                return;
            }
            enabled = false;
            TMonoSingleton<GuideMgr>.S.StartGuide();
        }
    }
}
