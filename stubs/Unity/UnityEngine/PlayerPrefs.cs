// Stand-in for the engine's PlayerPrefs (UnityEngine): key/value pairs kept in the JSON file
// <Application.persistentDataPath>/PlayerPrefs.json, written on each Set/Delete (so a second run sees them).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store s_Store;
        private static string s_LoadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        /// <summary>The values of the file under the current persistentDataPath (read again when the path changes).</summary>
        private static Store Values
        {
            get
            {
                if (s_Store == null || s_LoadedFrom != FilePath)
                {
                    s_LoadedFrom = FilePath;
                    s_Store = File.Exists(s_LoadedFrom) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_LoadedFrom)) : new Store();
                }
                return s_Store;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        private static void Set<T>(Dictionary<string, T> dict, string key, T value)
        {
            DeleteKey(key, false);
            dict[key] = value;
            // Unity writes prefs to disk only on Save or when the application quits; here each Set
            // writes the whole file at once.
            Save();
        }

        public static void SetInt(string key, int value) => Set(Values.Ints, key, value);
        public static void SetFloat(string key, float value) => Set(Values.Floats, key, value);
        public static void SetString(string key, string value) => Set(Values.Strings, key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Values.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.Floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.Strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.Ints.ContainsKey(key) || Values.Floats.ContainsKey(key) || Values.Strings.ContainsKey(key);
        public static void DeleteKey(string key) => DeleteKey(key, true);

        private static void DeleteKey(string key, bool save)
        {
            bool removed = Values.Ints.Remove(key) | Values.Floats.Remove(key) | Values.Strings.Remove(key);
            if (removed && save)
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            s_Store = new Store();
            Save();
        }
    }
}
