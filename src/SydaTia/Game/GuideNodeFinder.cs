/*
 * Turns one guide text into a Transform inside an open panel. The constructor parses the text once
 * into a panel name plus either a method name with an optional parameter, or a path of node names.
 * FindNode repeats the whole lookup on each call: it finds the panel through UIMgr by its UIID,
 * optionally calls the panel method to get the starting node, walks the path parts, and drops an
 * inactive result unless includeInactive is set.
 */
using System;
using System.Reflection;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Finds a guide's UI node inside an open panel, from the guide data's text:
    /// "GamingPanel.FindGrid:0" calls the panel's public method FindGrid("0") (a method without a
    /// parameter is called with none); "GamingPanel/m_BtnBuyPlane" finds the node of that name under
    /// the panel (each path part searched among all descendants); "GamingPanel" is the panel itself.
    /// </summary>
    public class GuideNodeFinder : IUINodeFinder
    {
        private string m_PanelName;
        private string m_MethodName;
        private string m_MethodParam;
        /// <summary>
        /// Empty rather than null, so FindNode's path loop can run without a null check when the
        /// text has no path.
        /// </summary>
        private string[] m_Path = new string[0];

        public GuideNodeFinder(string text)
        {
            int slash = text.IndexOf('/');
            int dot = text.IndexOf('.');
            // Picks the method form only when a dot comes before any slash and not at index 0. For
            // example, "GamingPanel.FindGrid:0" has dot 11 and slash -1, so it is a method.
            // "A/b.c" has slash 1 and dot 3, so it is a path.
            if (dot > 0 && (slash < 0 || dot < slash))
            {
                m_PanelName = text.Substring(0, dot);
                string method = text.Substring(dot + 1);
                int colon = method.IndexOf(':');
                if (colon >= 0)
                {
                    // Everything after the first colon becomes the parameter. Without a colon,
                    // m_MethodParam stays null.
                    m_MethodParam = method.Substring(colon + 1);
                    method = method.Substring(0, colon);
                }
                m_MethodName = method;
            }
            else if (slash > 0)
            {
                m_PanelName = text.Substring(0, slash);
                // Empty parts are dropped, so "Panel//x/" gives the single part "x".
                m_Path = text.Substring(slash + 1).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                // Text with no usable dot or slash, including one at index 0, is taken whole as
                // the panel name.
                m_PanelName = text;
            }
        }

        public Transform FindNode(bool includeInactive)
        {
            UIID id;
            if (!Enum.TryParse(m_PanelName, out id))
            {
                Log.w("GuideNodeFinder: no panel named " + m_PanelName);
                return null;
            }

            AbstractPanel panel = TMonoSingleton<UIMgr>.S.FindPanel(id);
            // A panel that is found but not open gives null, the same as one that is missing.
            if (panel == null || !panel.isOpen)
            {
                return null;
            }

            Transform node = panel.transform;
            if (m_MethodName != null)
            {
                MethodInfo method = panel.GetType().GetMethod(m_MethodName, BindingFlags.Public | BindingFlags.Instance);
                if (method == null)
                {
                    Log.w("GuideNodeFinder: {0} has no method {1}", m_PanelName, m_MethodName);
                    return null;
                }
                // Only the string after the colon is passed, or null when there was none.
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { m_MethodParam };
                // Any return value that isn't a Transform becomes null through "as", and the path
                // loop below then does nothing.
                node = method.Invoke(panel, args) as Transform;
            }

            // Stops at the first path part that can't be found, leaving node null.
            for (int i = 0; i < m_Path.Length && node != null; ++i)
            {
                node = FindDescendant(node, m_Path[i]);
            }

            // Only the final node's activeInHierarchy is checked, not the nodes passed through on
            // the way.
            if (node == null || (!includeInactive && !node.gameObject.activeInHierarchy))
            {
                return null;
            }
            return node;
        }

        /// <summary>
        /// Checks all direct children first, then searches each child's subtree in child order. A
        /// direct child therefore wins over a deeper match, but an earlier child's deep match wins
        /// over a later child's shallow one.
        /// </summary>
        private static Transform FindDescendant(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
            }
            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform found = FindDescendant(parent.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
