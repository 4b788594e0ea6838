namespace Ixberex
{
    /// <summary>
    /// The input module added by InitModuleNode. The game reads its input itself (EasyTouch,
    /// Input, buttons), so the module only holds its place among the modules.
    /// </summary>
    public class InputModule : AbstractModule
    {
    }
}
