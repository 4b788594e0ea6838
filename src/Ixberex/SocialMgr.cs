namespace Ixberex
{
    /// <summary>
    /// Social sharing and login. No social service here: Init only logs.
    /// </summary>
    public class SocialMgr : TSingleton<SocialMgr>
    {
        public void Init()
        {
            Log.i("Init[SocialMgr] no social service");
        }
    }
}
