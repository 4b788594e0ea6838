// Stand-in for the engine's Transform (UnityEngine): local position/rotation/scale under a parent, world
// values computed through the parent chain, children in sibling order, Find by path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform m_Parent;
        private readonly List<Transform> m_Children = new List<Transform>();

        internal List<Transform> Children() => new List<Transform>(m_Children);

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// This multiplies scales per axis and ignores the parents' rotations. The engine's
        /// lossyScale accounts for a rotated parent, so the two differ once a parent is rotated and
        /// unevenly scaled.
        /// </summary>
        public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root => m_Parent == null ? this : m_Parent.root;
        public int childCount => m_Children.Count;

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>
        /// Only activation changes are passed on here. The engine also sends
        /// OnTransformParentChanged and OnTransformChildrenChanged, which nothing in this method
        /// does.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent || p == this)
            {
                return;
            }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            GameObject go = gameObject;
            bool wasActive = go.inScene && go.activeInHierarchy;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                GameObject.s_Roots.Remove(go);
            }
            m_Parent = p;
            if (p != null)
            {
                p.m_Children.Add(this);
            }
            else if (!go.m_IsAsset)
            {
                GameObject.s_Roots.Add(go);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowActive = go.inScene && go.activeInHierarchy;
            if (nowActive && !wasActive)
            {
                go.Activate();
            }
            else if (wasActive && !nowActive)
            {
                go.Deactivate();
            }
        }

        private static float Div(float a, float b) => b == 0f ? a : a / b;

        /// <summary>Links under a parent without keeping the world pose or sending messages (for clones).</summary>
        internal void AttachRaw(Transform p)
        {
            m_Parent = p;
            p.m_Children.Add(this);
        }

        /// <summary>Detaches for destruction without sending messages.</summary>
        internal void Detach()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent = null;
            }
            GameObject.s_Roots.Remove(gameObject);
        }

        /// <summary>A placeholder asked for a child its missing prefab would have held gets blank ones up to it.</summary>
        public Transform GetChild(int index)
        {
            while (gameObject.m_Placeholder && index >= m_Children.Count && index >= 0)
            {
                GameObject child = new GameObject("Child" + m_Children.Count, !gameObject.inScene);
                child.m_Placeholder = true;
                child.transform.SetParent(this, false);
            }
            // An index out of range on a non-placeholder throws the list's
            // ArgumentOutOfRangeException, where the engine throws its own "child out of bounds"
            // exception.
            return m_Children[index];
        }

        /// <summary>
        /// A root always reports 0, and SetSiblingIndex does nothing on a root, where the engine
        /// orders root objects within their scene.
        /// </summary>
        public int GetSiblingIndex() => m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (m_Parent != null)
            {
                List<Transform> list = m_Parent.m_Children;
                list.Remove(this);
                list.Insert(Mathf.Clamp(index, 0, list.Count), this);
            }
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                if (t == p)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Finds a child by name or by a path of names ("A/B").</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform c in t.m_Children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(localRotation) * (v - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo) => Rotate(Quaternion.Euler(eulers), relativeTo);

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Rotate(Quaternion.AngleAxis(angle, axis), relativeTo);

        private void Rotate(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(d, worldUp);
            }
        }

        /// <summary>
        /// This enumerates a copy taken when the loop starts, so reparenting children inside a
        /// foreach skips none. The engine's enumerator walks live indices instead.
        /// </summary>
        public IEnumerator GetEnumerator() => Children().GetEnumerator();
    }
}
