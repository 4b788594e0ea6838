namespace Ixberex
{
    /// <summary>
    /// A panel's answer to the back key (AbstractPanel.OnBackKeyDown). UIMgr asks the open panels
    /// from the top down and stops at the first one that blocks.
    /// </summary>
    public enum BackKeyCodeResult
    {
        /// <summary>The panel did nothing; the panel below is asked.</summary>
        NOT_PROCESS = 0,
        /// <summary>The panel handled it, and the panel below is asked too.</summary>
        PROCESS_AND_PASS = 1,
        /// <summary>The panel handled it; nobody else is asked.</summary>
        PROCESS_AND_BLOCK = 2,
    }
}
