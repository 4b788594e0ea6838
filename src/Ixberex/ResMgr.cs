using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ixberex
{
    /// <summary>
    /// Loads assets by name from Resources and caches them. ResLoader instances count their
    /// holds, and an asset leaves the cache when no loader holds it. An asset asked for untyped
    /// is loaded as the type it was last asked for by that name (GetAsset&lt;T&gt;, sprites, sounds),
    /// else as Resources gives it for the name as given.
    /// </summary>
    public class ResMgr : TMonoSingleton<ResMgr>
    {
        private Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();
        private Dictionary<string, int> m_RefCounts = new Dictionary<string, int>();
        private Dictionary<string, Type> m_AssetTypes = new Dictionary<string, Type>();
        public void InitResMgr()
        {
            Log.i("Init[ResMgr]");
        }

        /// <summary>
        /// The asset of that name and type (loaded on first use), or null.
        /// </summary>
        public T GetAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        /// <summary>
        /// Notes the type an asset name stands for, so untyped loads give that type.
        /// </summary>
        private void SetAssetType(string name, Type type)
        {
            if (!string.IsNullOrEmpty(name) && type != null)
            {
                m_AssetTypes[name] = type;
            }
        }

        /// <summary>
        /// Loads (or finds in the cache) the asset; type null: the type noted for the name, else
        /// the name as given.
        /// </summary>
        internal Object LoadAsset(string name, Type type)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (type == null)
            {
                m_AssetTypes.TryGetValue(name, out type);
            }
            else
            {
                SetAssetType(name, type);
            }

            string key = AssetKey(name, type);
            Object asset;
            if (m_Assets.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }

            asset = type == null ? Resources.Load(name) : Resources.Load(name, type);
            if (asset == null)
            {
                Log.w("ResMgr: asset not found: {0}", name);
                return null;
            }
            m_Assets[key] = asset;
            return asset;
        }

        internal void Retain(string name)
        {
            int count;
            m_RefCounts.TryGetValue(name, out count);
            m_RefCounts[name] = count + 1;
        }

        /// <summary>
        /// Drops one hold; with none left the cached assets of that name are let go.
        /// </summary>
        internal void Release(string name)
        {
            int count;
            if (!m_RefCounts.TryGetValue(name, out count))
            {
                return;
            }
            if (count > 1)
            {
                m_RefCounts[name] = count - 1;
                return;
            }
            m_RefCounts.Remove(name);
            List<string> keys = new List<string>();
            foreach (string key in m_Assets.Keys)
            {
                if (key == name || key.StartsWith(name + "|", StringComparison.Ordinal))
                {
                    keys.Add(key);
                }
            }
            for (int i = 0; i < keys.Count; ++i)
            {
                m_Assets.Remove(keys[i]);
            }
        }

        private static string AssetKey(string name, Type type)
        {
            return type == null ? name : name + "|" + type.Name;
        }
    }
}
