// Stand-in for the engine's Resources (UnityEngine). A TextAsset is read from the file
// <AppContext.BaseDirectory>/Resources/<path> with any extension (".txt" first). Anything else is a blank
// placeholder, made once per path: a prefab is a GameObject asset (not in the scene) named like the last path
// segment, carrying the project's MonoBehaviour of that class name when one exists; a Sprite, AudioClip,
// Material... is a blank instance with that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static Dictionary<string, Type> s_Behaviours;

        public static string RootFolder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            path = path.Replace('\\', '/').Trim('/');
            string key = systemTypeInstance.FullName + ":" + path;
            if (s_Cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached))
            {
                return cached;
            }
            Object asset = Make(path, systemTypeInstance);
            if (asset != null)
            {
                s_Cache[key] = asset;
            }
            return asset;
        }

        private static Object Make(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindFile(path);
            if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
            {
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            // A missing prefab or component path still yields a placeholder here, and so does a
            // missing asset of another type further down, where the engine's Load returns null for
            // a missing asset.
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = MakePrefab(name);
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                Object blank = (Object)Activator.CreateInstance(type, true);
                blank.name = name;
                return blank;
            }
            return null;
        }

        private static string FindFile(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(RootFolder, path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string txt = Path.Combine(dir, name + ".txt");
            if (File.Exists(txt))
            {
                return txt;
            }
            return Directory.GetFiles(dir, name + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault()
                ?? (File.Exists(Path.Combine(dir, name)) ? Path.Combine(dir, name) : null);
        }

        private static GameObject MakePrefab(string name)
        {
            GameObject prefab = new GameObject(name, true);
            prefab.m_Placeholder = true;
            Type behaviour = FindBehaviour(name);
            if (behaviour != null)
            {
                prefab.AddComponent(behaviour);
            }
            prefab.m_BlankPrefab = behaviour == null;
            return prefab;
        }

        /// <summary>The project's concrete MonoBehaviour class with this name, searched in the loaded assemblies.</summary>
        internal static Type FindBehaviour(string name)
        {
            if (s_Behaviours == null)
            {
                s_Behaviours = new Dictionary<string, Type>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (a == typeof(Object).Assembly || a.IsDynamic)
                    {
                        continue;
                    }
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in types)
                    {
                        if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                        {
                            s_Behaviours.TryAdd(t.Name, t);
                        }
                    }
                }
            }
            return s_Behaviours.TryGetValue(name, out Type found) ? found : null;
        }

        /// <summary>
        /// The body is empty, so the cached instance stays and the next Load of that path returns
        /// it. The engine unloads the asset from memory instead.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
