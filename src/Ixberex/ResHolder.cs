namespace Ixberex
{
    /// <summary>
    /// Holds the resources the app keeps for its whole run: AddRes queues a name on the shared
    /// loader, and loader.LoadSync() loads the queue.
    /// </summary>
    public class ResHolder : TSingleton<ResHolder>
    {
        private ResLoader m_Loader = ResLoader.Allocate("ResHolder");

        public ResLoader loader
        {
            get { return m_Loader; }
        }

        public void AddRes(string name)
        {
            m_Loader.Add2Load(name);
        }
    }
}
