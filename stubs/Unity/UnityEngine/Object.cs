// Stand-in for the engine's Object (UnityEngine): base of every engine object. A destroyed object compares
// equal to null; Destroy takes effect at the end of the frame (PlayerLoop.Step); Instantiate clones.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;

        private int m_InstanceId = ++s_NextId;
        private string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID() => m_InstanceId;

        /// <summary>Null, or destroyed (which the engine's == treats as null).</summary>
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;
        public override int GetHashCode() => m_InstanceId;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f) => PlayerLoop.QueueDestroy(obj, t);
        public static void DestroyImmediate(Object obj) => PlayerLoop.DestroyNow(obj);
        /// <summary>
        /// This stub does nothing here. In Unity, this call keeps the object (or its root
        /// GameObject) alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object =>
            (T)Cloner.Clone(original, parent, instantiateInWorldSpace);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T clone = (T)Cloner.Clone(original, parent, true, true);
            Transform t = clone is GameObject g ? g.transform : clone is Component c ? c.transform : null;
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            Cloner.Wake(clone);
            return clone;
        }

        internal virtual Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.m_InstanceId = ++s_NextId;
            return o;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.FindAll(typeof(T)).ConvertAll(o => (T)o).ToArray();
        public static Object[] FindObjectsOfType(Type type) => GameObject.FindAll(type).ToArray();

        public static Object FindObjectOfType(Type type)
        {
            List<Object> all = GameObject.FindAll(type);
            return all.Count > 0 ? all[0] : null;
        }
    }
}
