// Part of the engine stand-in (UnityEngine): Object.Instantiate. A GameObject hierarchy is copied like the
// engine does: serialized field values copied, references inside the copied hierarchy remapped, then Awake/
// OnEnable; the copy is named "<name>(Clone)". Other assets are copied member by member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, bool deferWake = false)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original is GameObject g ? g : original is Component c ? c.gameObject : null;
            if (srcGo == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(srcGo, map);
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (kv.Key is Component sc && !(sc is Transform))
                {
                    CopyFields(sc, (Component)kv.Value, map);
                }
            }
            root.name = srcGo.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is GameObject go)
                {
                    go.m_IsAsset = false;
                }
            }
            GameObject.s_Roots.Add(root);
            if (parent == null || worldStays)
            {
                root.transform.position = srcGo.transform.position;
                root.transform.rotation = srcGo.transform.rotation;
            }
            if (parent != null)
            {
                root.transform.SetParent(parent, worldStays);
            }
            if (!deferWake)
            {
                Wake(root);
            }
            return map[original];
        }

        internal static void Wake(Object clone)
        {
            GameObject go = clone is GameObject g ? g : (clone as Component)?.gameObject;
            if (go != null && go.inScene && go.activeInHierarchy)
            {
                go.Activate();
            }
        }

        private static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.m_Placeholder = src.m_Placeholder;
            dst.m_BlankPrefab = src.m_BlankPrefab;
            dst.m_ActiveSelf = src.activeSelf;
            map[src] = dst;
            // Every transform in this stub is a RectTransform, so size, pivot and anchors are
            // copied for every object, where the engine gives most objects a plain Transform.
            RectTransform st = (RectTransform)src.transform, dt = (RectTransform)dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta;
            dt.pivot = st.pivot;
            dt.anchorMin = st.anchorMin;
            dt.anchorMax = st.anchorMax;
            map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(dst);
                dst.m_Components.Add(nc);
                if (c is Behaviour b)
                {
                    ((Behaviour)nc).m_Enabled = b.m_Enabled;
                }
                map[c] = nc;
            }
            foreach (Transform child in src.transform.Children())
            {
                CopyTree(child.gameObject, map).transform.AttachRaw(dt);
            }
            return dst;
        }

        /// <summary>Project classes: their serialized fields. Engine stand-in classes: their plain value and object fields.</summary>
        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool project = SerializedFieldFiller.IsProjectType(t);
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    Type ft = f.FieldType;
                    bool plain = ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft);
                    if (project ? SerializedFieldFiller.IsSerialized(f) : !f.IsInitOnly && plain)
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), f.GetValue(dst), map));
                    }
                }
            }
        }

        private static object CopyValue(object v, object fallback, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return v;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        na.SetValue(CopyValue(a.GetValue(i), null, map), i);
                    }
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in l)
                    {
                        nl.Add(CopyValue(e, null, map));
                    }
                    return nl;
                default:
                    Type vt = v.GetType();
                    return vt.IsValueType ? v : vt.IsDefined(typeof(SerializableAttribute), false) && !(vt.Namespace ?? "").StartsWith("System") ? CopySerializable(v, map) : fallback;
            }
        }

        private static object CopySerializable(object v, Dictionary<Object, Object> map)
        {
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field is copied, private and NonSerialized ones too, where the
                    // engine's Instantiate copies only the serialized fields of such a class.
                    f.SetValue(copy, CopyValue(f.GetValue(v), null, map));
                }
            }
            return copy;
        }
    }
}
