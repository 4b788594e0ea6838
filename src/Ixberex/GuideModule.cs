namespace Ixberex
{
    /// <summary>
    /// The guide module added by InitModuleNode; starts GuideMgr once the game has started.
    /// </summary>
    public class GuideModule : AbstractModule
    {
        protected override void OnComAwake()
        {
        }
    }
}
