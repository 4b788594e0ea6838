// Stand-in for the engine's Application (UnityEngine): runs as the editor on this machine; persistentDataPath
// can be set (by the Player and tests); OpenURL and Quit only log.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_PersistentDataPath;

        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    s_PersistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
                }
                return s_PersistentDataPath;
            }
            set { s_PersistentDataPath = value; }
        }

        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string temporaryCachePath => Path.GetTempPath();
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static bool isPlaying => true;
        public static bool isEditor => true;
        public static bool isMobilePlatform => false;
        public static string version => "1.0";
        public static string identifier => "com.example.game";
        public static string productName => "Game";
        public static string companyName => "Company";
        public static string unityVersion => "2019.4";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        public static void Quit(int exitCode)
        {
            Quit();
        }
    }
}
