namespace Ixberex
{
    /// <summary>
    /// What UIMgr.topPanelHideMask does to the panels opened with OpenTopPanel.
    /// </summary>
    public enum PanelHideMask
    {
        /// <summary>Top panels work as usual.</summary>
        None = 0,
        /// <summary>The buttons and toggles of the top panels stop taking input.</summary>
        UnInteractive = 1,
    }
}
