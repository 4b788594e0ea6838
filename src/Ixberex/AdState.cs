namespace Ixberex
{
    /// <summary>
    /// Load state of one ad handler.
    /// </summary>
    public enum AdState
    {
        None,
        Loading,
        Loaded,
        Failed,
    }
}
