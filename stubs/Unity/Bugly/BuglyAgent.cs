// Stand-in for Tencent Bugly's BuglyAgent (global namespace): the crash reporter's entry point. It only logs
// what it is given; nothing is ever sent.
using UnityEngine;

public static class BuglyAgent
{
    private static bool s_DebugMode;

    public static void ConfigDebugMode(bool enable)
    {
        s_DebugMode = enable;
        Debug.Log("[BuglyAgent] debug mode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("[BuglyAgent] init with app id " + appId + (s_DebugMode ? " (debug)" : string.Empty) + "; nothing is sent");
    }
}
