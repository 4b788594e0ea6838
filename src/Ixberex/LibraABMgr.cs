namespace Ixberex
{
    /// <summary>
    /// Remote A/B config. No remote config here: every value is the default the caller gives.
    /// </summary>
    public class LibraABMgr : TSingleton<LibraABMgr>
    {
        public string GetLibraConf(string key, string defaultValue)
        {
            return defaultValue;
        }

        public void GetProperties()
        {
            Log.i("LibraABMgr: no remote config, defaults are used");
        }
    }
}
