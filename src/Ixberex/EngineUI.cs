namespace Ixberex
{
    /// <summary>
    /// The framework's own panels. They share UIDataTable and UIMgr with the game's UIID (from
    /// 1000) and SDKUI (100..199), so their values stay in 1..99.
    /// </summary>
    public enum EngineUI
    {
        FloatMessagePanel = 1,
        MsgBoxPanel = 2,
        HighlightMaskPanel = 3,
        GuideHandPanel = 4,
        MaskPanel = 5,
        ColorFadeTransition = 6,
    }
}
