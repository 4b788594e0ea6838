using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Holds one save (static data of type T) and keeps it in the JSON file
    /// &lt;Application.persistentDataPath&gt;/&lt;T&gt;.json. Load reads it, or for a new player
    /// starts from InitWithEmptyData; OnDataLoadFinish runs after either. A change marked dirty is
    /// written on the auto-save beat (EnableAutoSave), by Save(false), and when the app quits;
    /// Save() writes at once.
    /// The file keeps what the engine's serializer keeps: public fields and [SerializeField]
    /// private ones (not properties, static, readonly or [NonSerialized] fields).
    /// </summary>
    public class DataClassHandler<T> where T : IDataClass, new()
    {
        private const float AUTO_SAVE_INTERVAL = 5f;

        protected static T m_Data;
        private static int m_AutoSaveTimer = -1;
        private static bool m_IsQuitHooked;
        private static JsonSerializerOptions m_JsonOptions;

        public static T data
        {
            get { return m_Data; }
        }

        private static string GetSavePath()
        {
            return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
        }

        /// <summary>
        /// Reads the saved data; with no save (or an unreadable one) starts a new player with
        /// InitWithEmptyData. Then OnDataLoadFinish.
        /// </summary>
        public static void Load()
        {
            T loaded = null;
            string path = GetSavePath();
            if (File.Exists(path))
            {
                try
                {
                    loaded = JsonSerializer.Deserialize<T>(File.ReadAllText(path), GetJsonOptions());
                }
                catch (Exception e)
                {
                    Log.e("Load {0} failed, starting new data: {1}", path, e.Message);
                }
            }

            if (loaded == null)
            {
                m_Data = new T();
                m_Data.InitWithEmptyData();
                m_Data.SetDataDirty();
            }
            else
            {
                m_Data = loaded;
            }

            m_Data.OnDataLoadFinish();
        }

        /// <summary>
        /// Writes the data every few seconds when it is dirty, and once more when the app quits.
        /// </summary>
        public static void EnableAutoSave()
        {
            Timer.S.Cancel(m_AutoSaveTimer);
            m_AutoSaveTimer = Timer.S.Post2Really(OnAutoSaveTick, AUTO_SAVE_INTERVAL, -1);

            if (!m_IsQuitHooked)
            {
                m_IsQuitHooked = true;
                Application.quitting += OnApplicationQuitting;
            }
        }

        /// <summary>
        /// Writes the data now, dirty or not.
        /// </summary>
        public static void Save()
        {
            Save(true);
        }

        /// <summary>
        /// Writes the data; with force false only when something was marked dirty.
        /// </summary>
        public static void Save(bool force)
        {
            if (m_Data == null)
            {
                return;
            }

            if (!force && !m_Data.isDataDirty)
            {
                return;
            }

            string path = GetSavePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string tmpPath = path + ".tmp";
            File.WriteAllText(tmpPath, JsonSerializer.Serialize(m_Data, GetJsonOptions()));
            File.Move(tmpPath, path, true);
            m_Data.ResetDataDirty();
        }

        private static void OnAutoSaveTick(int count)
        {
            Save(false);
        }

        private static void OnApplicationQuitting()
        {
            Save(false);
        }

        private static JsonSerializerOptions GetJsonOptions()
        {
            if (m_JsonOptions == null)
            {
                DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
                resolver.Modifiers.Add(KeepSerializedFields);
                m_JsonOptions = new JsonSerializerOptions
                {
                    IncludeFields = true,
                    WriteIndented = true,
                    TypeInfoResolver = resolver,
                };
            }
            return m_JsonOptions;
        }

        /// <summary>
        /// Replaces the members of an object contract with the fields the engine serializes:
        /// public or [SerializeField], instance, writable, not [NonSerialized], not delegates.
        /// </summary>
        private static void KeepSerializedFields(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }

            typeInfo.Properties.Clear();
            HashSet<string> names = new HashSet<string>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = typeInfo.Type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (!IsSerializedField(field) || !names.Add(field.Name))
                    {
                        continue;
                    }

                    FieldInfo f = field;
                    JsonPropertyInfo prop = typeInfo.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    prop.Get = obj => f.GetValue(obj);
                    prop.Set = (obj, value) => f.SetValue(obj, value);
                    typeInfo.Properties.Add(prop);
                }
            }
        }

        private static bool IsSerializedField(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsNotSerialized)
            {
                return false;
            }
            if (field.IsDefined(typeof(CompilerGeneratedAttribute), false))
            {
                return false;
            }
            if (typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
        }
    }
}
