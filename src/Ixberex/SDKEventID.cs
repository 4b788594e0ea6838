namespace Ixberex
{
    /// <summary>
    /// SDK events on the shared EventSystem bus (100..199, between EngineEventID and the game's EventID).
    /// OnFBLoginEvent carries a bool: whether the login succeeded.
    /// </summary>
    public enum SDKEventID
    {
        OnFBLoginEvent = 100,
        OnFBRefreshPlayerInfoEvent,
    }
}
