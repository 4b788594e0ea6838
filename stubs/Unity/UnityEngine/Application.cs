// Stand-in for the engine's Application (UnityEngine): persistentDataPath can be set (by the Player and tests;
// ./save by default); OpenURL and Quit only log; the network is reachable unless a test says otherwise.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_PersistentDataPath;

        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? (s_PersistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save")); }
            set { s_PersistentDataPath = value; }
        }

        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            RaiseQuitting();
        }

        internal static void RaiseQuitting()
        {
            quitting?.Invoke();
        }
    }
}
