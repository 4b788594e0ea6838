namespace Ixberex
{
    /// <summary>
    /// Panels of the SDK layer, registered in the same UIDataTable as EngineUI (1..99) and the
    /// game's UIID (from 1000), so their values stay in 100..199.
    /// </summary>
    public enum SDKUI
    {
        AdDisplayer = 100,
        OfficialVersionAdPanel = 101,
    }
}
