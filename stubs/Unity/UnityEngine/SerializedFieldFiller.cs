// Part of the engine stand-in (UnityEngine): there is no scene or prefab data, so when a project component is
// added, each serialized reference field (public or [SerializeField]) that is null gets a blank child
// GameObject named after the field carrying the field's type (an asset type gets a blank asset named after
// the field); lists and arrays are empty ones, as the engine's serializer makes them. A type already being filled further up is skipped (no loops).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFieldFiller
    {
        private static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
        private static readonly List<Type> s_Filling = new List<Type>();

        internal static bool IsProjectType(Type t) => t.Assembly != typeof(Object).Assembly;

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        /// <summary>The serialized fields declared by the project's classes in the type's hierarchy.</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            if (s_Fields.TryGetValue(type, out List<FieldInfo> list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && IsProjectType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (IsSerialized(f))
                    {
                        list.Add(f);
                    }
                }
            }
            s_Fields[type] = list;
            return list;
        }

        internal static void Fill(Component c)
        {
            Type type = c.GetType();
            if (!IsProjectType(type) || s_Filling.Contains(type))
            {
                return;
            }
            s_Filling.Add(type);
            try
            {
                foreach (FieldInfo f in SerializedFields(type))
                {
                    Type ft = f.FieldType;
                    if (f.GetValue(c) == null && ft.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (f.GetValue(c) == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(ft));
                    }
                    if (!typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || s_Filling.Contains(ft) || !Object.IsNull((Object)f.GetValue(c)))
                    {
                        continue;
                    }
                    if (ft == typeof(GameObject))
                    {
                        // A bare GameObject reference is often a prefab: it may be asked for the behaviour it carries.
                        GameObject child = MakeChild(c, f.Name);
                        child.m_BlankPrefab = true;
                        f.SetValue(c, child);
                    }
                    else if (typeof(Transform).IsAssignableFrom(ft))
                    {
                        f.SetValue(c, MakeChild(c, f.Name).transform);
                    }
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        f.SetValue(c, MakeChild(c, f.Name).AddComponent(ft));
                    }
                    else if (ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        Object asset = (Object)Activator.CreateInstance(ft, true);
                        asset.name = f.Name;
                        f.SetValue(c, asset);
                    }
                }
            }
            finally
            {
                s_Filling.Remove(type);
            }
        }

        private static GameObject MakeChild(Component owner, string name)
        {
            GameObject child = new GameObject(name, !owner.gameObject.inScene);
            child.m_Placeholder = true;
            child.transform.SetParent(owner.transform, false);
            return child;
        }
    }
}
