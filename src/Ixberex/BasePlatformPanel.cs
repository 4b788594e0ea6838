namespace Ixberex
{
    /// <summary>
    /// Base of the platform panel the game declares (PlatformPanel); it adds nothing to a panel.
    /// </summary>
    public class BasePlatformPanel : AbstractPanel
    {
    }
}
