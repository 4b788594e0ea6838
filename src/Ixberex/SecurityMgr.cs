namespace Ixberex
{
    /// <summary>
    /// Security checks at the start. Nothing says what they check, so none is made: it only logs.
    /// </summary>
    public class SecurityMgr : TSingleton<SecurityMgr>
    {
        public void DoSecurityChecker()
        {
            Log.i("SecurityMgr: no security check made");
        }
    }
}
