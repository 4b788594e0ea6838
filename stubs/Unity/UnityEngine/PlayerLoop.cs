// Part of the engine stand-in (UnityEngine): the frame step that stands in for the engine's main loop.
// Step(dt): Time; Start for behaviours not started; Update; LateUpdate; onPostUpdate; then the
// destroys requested in the frame. Reset() destroys everything at once (for tests).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();

        public static event Action<float> onPostUpdate;
        public static event Action onReset;

        internal static void Register(MonoBehaviour b)
        {
            s_Behaviours.Add(b);
        }

        /// <summary>Runs one frame of deltaTime seconds (unscaled).</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            MonoBehaviour[] all = s_Behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    Messages.Send(b, "Start");
                }
            }
            // Only Start, Update and LateUpdate run in a frame here. Unity's frame also sends
            // FixedUpdate, which this stub never calls.
            Send(all, "Update");
            Send(all, "LateUpdate");
            try
            {
                onPostUpdate?.Invoke(Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            for (int guard = 0; guard < 100; guard++)
            {
                List<(Object obj, float time)> due = s_Destroys.FindAll(d => d.time <= Time.time);
                if (due.Count == 0)
                {
                    break;
                }
                s_Destroys.RemoveAll(d => d.time <= Time.time);
                foreach ((Object obj, float time) d in due)
                {
                    DestroyNow(d.obj);
                }
            }
        }

        private static void Send(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Started && b.isActiveAndEnabled)
                {
                    Messages.Send(b, message);
                }
            }
        }

        /// <summary>Calls OnApplicationPause(bool) on every active behaviour that declares it.</summary>
        public static void SendApplicationPause(bool paused)
        {
            SendToActive("OnApplicationPause", paused);
        }

        /// <summary>Calls OnApplicationFocus(bool) on every active behaviour that declares it.</summary>
        public static void SendApplicationFocus(bool focus)
        {
            SendToActive("OnApplicationFocus", focus);
        }

        public static void SendApplicationQuit()
        {
            SendToActive("OnApplicationQuit", null);
            Application.RaiseQuitting();
        }

        private static void SendToActive(string message, object arg)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.isActiveAndEnabled)
                {
                    Messages.Send(b, message, arg);
                }
            }
        }

        /// <summary>For tests: destroys every object at once, resets Time and raises onReset.</summary>
        public static void Reset()
        {
            for (int pass = 0; pass < 10 && GameObject.s_Roots.Count > 0; pass++)
            {
                foreach (GameObject root in GameObject.s_Roots.ToArray())
                {
                    DestroyNow(root);
                }
            }
            GameObject.s_Roots.Clear();
            s_Behaviours.Clear();
            s_Destroys.Clear();
            Time.Reset();
            onReset?.Invoke();
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!Object.IsNull(obj))
            {
                s_Destroys.Add((obj, Time.time + delay));
            }
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy through the hierarchy, then removal.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.inScene && go.activeInHierarchy)
                {
                    go.Deactivate();
                }
                SendDestroy(go);
                go.transform.Detach();
                MarkDestroyed(go);
            }
            else if (obj is Transform t)
            {
                // In this stub, destroying a Transform destroys its whole GameObject. Unity
                // instead logs an error that a Transform can't be destroyed, and leaves the object
                // as it is.
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    mb.SendDisable();
                    if (mb.m_Awoken)
                    {
                        Messages.Send(mb, "OnDestroy");
                    }
                    s_Behaviours.Remove(mb);
                }
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                {
                    Messages.Send(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.Children())
            {
                SendDestroy(child.gameObject);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    s_Behaviours.Remove(mb);
                }
            }
            foreach (Transform child in go.transform.Children())
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
