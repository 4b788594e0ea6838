namespace Ixberex
{
    /// <summary>
    /// Framework events (1..99); SDKEventID uses 100..199 and the game's EventID starts at 1000,
    /// so all can share one EventSystem.
    /// </summary>
    public enum EngineEventID
    {
        OnApplicationPauseChange = 1,   // param: bool isPause
        OnApplicationFocusChange = 2,   // param: bool isFocus
        OnPanelUpdate = 3,
    }
}
