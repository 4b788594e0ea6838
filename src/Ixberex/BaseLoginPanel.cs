namespace Ixberex
{
    /// <summary>
    /// Base of the login panel the game declares (LoginPanel); it adds nothing to a panel.
    /// </summary>
    public class BaseLoginPanel : AbstractPanel
    {
    }
}
