// Stand-in for the engine's GameObject (UnityEngine): components, a Transform (always a RectTransform here),
// activation that sends Awake/OnEnable/OnDisable, tags, layers and Find by path. An asset (a prefab
// placeholder from Resources) is not in the scene and gets no messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly string[] s_UiNamespaces = { "UnityEngine.UI", "UnityEngine.EventSystems", "TMPro", "DoozyUI" };

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_Placeholder;
        // A prefab placeholder whose name matched no project behaviour (and its clones).
        internal bool m_BlankPrefab;
        private static readonly Dictionary<Type, bool> s_IsLeaf = new Dictionary<Type, bool>();
        private Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            m_IsAsset = asAsset;
            // The transform is always a RectTransform here, where the engine gives a plain
            // Transform to objects outside UI.
            m_Transform = new RectTransform();
            m_Transform.Attach(this);
            m_Components.Add(m_Transform);
            if (!asAsset)
            {
                s_Roots.Add(this);
            }
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return !m_Destroyed;
            }
        }

        /// <summary>In the scene (its root is not an asset) and not destroyed.</summary>
        internal bool inScene => !m_Destroyed && !m_Transform.root.gameObject.m_IsAsset;

        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (inScene && was != now)
            {
                if (now)
                {
                    Activate();
                }
                else
                {
                    Deactivate();
                }
            }
        }

        /// <summary>Sends Awake (first time) and OnEnable to this object and its active children.</summary>
        internal void Activate()
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !c.m_Destroyed && activeInHierarchy)
                {
                    mb.Wake();
                }
            }
            foreach (Transform child in m_Transform.Children())
            {
                if (child.gameObject.m_ActiveSelf && activeInHierarchy)
                {
                    child.gameObject.Activate();
                }
            }
        }

        internal void Deactivate()
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.SendDisable();
                }
            }
            foreach (Transform child in m_Transform.Children())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    child.gameObject.Deactivate();
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            m_Components.Add(c);
            SerializedFieldFiller.Fill(c);
            if (c is MonoBehaviour mb && inScene && activeInHierarchy)
            {
                mb.Wake();
            }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            // With no match, this stub may attach a blank engine component and return it, where
            // the engine returns null.
            return AddMissingEngineComponent(type);
        }

        /// <summary>A placeholder asked for a missing engine (or plug-in) component gets a blank one; not a UI widget, which
        /// callers (and the Player) ask for to learn what an object is. Placeholders stand in for scene or prefab content:
        /// objects made by the stand-in (Resources, field fill) or carrying a project component. A prefab placeholder
        /// that carries no project behaviour, asked for one (a concrete class no other class derives from), gets it,
        /// as its missing prefab would have carried it.</summary>
        private Component AddMissingEngineComponent(Type type)
        {
            if (m_BlankPrefab && typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract
                && type.Assembly != typeof(Object).Assembly && IsLeaf(type)
                && !m_Components.Exists(c => c.GetType().Assembly != typeof(Object).Assembly))
            {
                return AddComponent(type);
            }
            bool placeholder = m_Placeholder;
            foreach (Component c in m_Components)
            {
                placeholder |= c.GetType().Assembly != typeof(Object).Assembly;
            }
            if (!placeholder || type.IsAbstract || type.Assembly != typeof(Object).Assembly || !typeof(Component).IsAssignableFrom(type)
                || typeof(Transform).IsAssignableFrom(type) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)
                || Array.IndexOf(s_UiNamespaces, type.Namespace) >= 0)
            {
                return null;
            }
            return AddComponent(type);
        }

        private static bool IsLeaf(Type type)
        {
            if (!s_IsLeaf.TryGetValue(type, out bool leaf))
            {
                leaf = Array.TrueForAll(type.Assembly.GetTypes(), t => t.BaseType != type);
                s_IsLeaf[type] = leaf;
            }
            return leaf;
        }

        public T[] GetComponents<T>() => m_Components.FindAll(c => c is T && !c.m_Destroyed).ConvertAll(c => (T)(object)c).ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            if (all.Length > 0)
            {
                return all[0];
            }
            // On a miss this stub may attach a blank component to this object, where the engine
            // returns null.
            return activeInHierarchy || includeInactive ? (T)(object)AddMissingEngineComponent(typeof(T)) : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(type, false, list);
            return list.Count > 0 ? list[0] : AddMissingEngineComponent(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(typeof(T), includeInactive, list);
            return list.ConvertAll(c => (T)(object)c).ToArray();
        }

        private void Collect(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    list.Add(c);
                }
            }
            foreach (Transform child in m_Transform.Children())
            {
                child.gameObject.Collect(type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponentNoAdd<T>();
                if (c != null && t.gameObject.activeInHierarchy)
                {
                    return c;
                }
            }
            return default(T);
        }

        internal T GetComponentNoAdd<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        /// <summary>Finds an active scene object by name, or by path from a root ("A/B").</summary>
        public static GameObject Find(string name)
        {
            string path = (name ?? "").TrimStart('/');
            int slash = path.IndexOf('/');
            if (slash < 0)
            {
                return (GameObject)FindAll(typeof(GameObject)).Find(o => o.name == path);
            }
            foreach (GameObject root in s_Roots.ToArray())
            {
                Transform t = root.name == path.Substring(0, slash) ? root.transform.Find(path.Substring(slash + 1)) : null;
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>Every active scene object (or component) of the type, depth first from the roots.</summary>
        internal static List<Object> FindAll(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                AddAll(root, type, list);
            }
            return list;
        }

        private static void AddAll(GameObject go, Type type, List<Object> list)
        {
            if (go.m_Destroyed || !go.m_ActiveSelf)
            {
                return;
            }
            if (type.IsInstanceOfType(go))
            {
                list.Add(go);
            }
            foreach (Component c in go.m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    list.Add(c);
                }
            }
            foreach (Transform child in go.m_Transform.Children())
            {
                AddAll(child.gameObject, type, list);
            }
        }
    }
}
