/*
 * Guide step that replays left-mouse input as drag events on one UI node, found by the finder
 * passed to SetParam, which must run before OnStart. OnStart looks the node up; if it finds it, it
 * makes the top panel non-interactive and hooks Update into the app loop. OnFinish undoes both.
 * While hooked, a press sends begin-drag, each held frame sends drag and the release sends
 * end-drag. Every event is sent straight to the target's GameObject, not routed by a raycast.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Ixberex;

namespace SydaTia.Game
{
    public class ButtonDragCommand : AbstractGuideCommand
    {
        private IUINodeFinder m_Finder;
        private Transform m_TargetButton;
        /// <summary>
        /// True from the frame the left button goes down until it comes up, and gates the per-frame
        /// drag events.
        /// </summary>
        private bool m_HasDown = false;
        public override void SetParam(object[] param)
        {
            // The finder is expected as the first element; any other type turns into null through
            // the as cast.
            m_Finder = param[0] as IUINodeFinder;
        }

        protected override void OnStart()
        {
            m_TargetButton = m_Finder.FindNode(false);
            // With no node found, neither the panel mask nor the update hook is set, so the step
            // does nothing per frame.
            if (m_TargetButton == null)
            {
                return;
            }
            TMonoSingleton<UIMgr>.S.topPanelHideMask = PanelHideMask.UnInteractive;
            TMonoSingleton<AppLoopMgr>.S.onUpdate += Update;
        }

        /// <summary>
        /// Runs the reverse of OnStart even when no target was found; removing a delegate that was
        /// never added leaves the event unchanged.
        /// </summary>
        protected override void OnFinish(bool forceClean)
        {
            TMonoSingleton<UIMgr>.S.topPanelHideMask = PanelHideMask.None;
            TMonoSingleton<AppLoopMgr>.S.onUpdate -= Update;
        }

        private void OnClickUpOnTarget()
        {
            // Each dispatch builds a fresh PointerEventData with no position set, so handlers get
            // only the event type.
            PointerEventData eventParam = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            ExecuteEvents.Execute<IEndDragHandler>(
                m_TargetButton.gameObject,
                eventParam,
                ExecuteEvents.endDragHandler);
        }

        private void OnClickDownOnTarget()
        {
            PointerEventData eventParam = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            ExecuteEvents.Execute<IBeginDragHandler>(
                m_TargetButton.gameObject,
                eventParam,
                ExecuteEvents.beginDragHandler);
        }
        private void OnDragOnTarget()
        {
            PointerEventData eventParam = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            ExecuteEvents.Execute<IDragHandler>(
                m_TargetButton.gameObject,
                eventParam,
                ExecuteEvents.dragHandler);
        }

        /// <summary>
        /// Static raycast buffer shared by every instance; it is cleared after each check so hits
        /// never carry into the next one.
        /// </summary>
        private static List<RaycastResult> m_Result = new List<RaycastResult>();
        private void Update()
        {
            if (m_TargetButton == null)
            {
                TMonoSingleton<AppLoopMgr>.S.onUpdate -= Update;
                return;
            }

            // The press test comes before the drag call, so the press frame sends begin-drag and
            // then one drag event.
            if (Input.GetMouseButtonDown(0))
            {
                m_HasDown = true;
                OnClickDownOnTarget();
            }

            if(m_HasDown)
                OnDragOnTarget();
            if (!m_HasDown)
                return;

            // A release counts only after a recorded press; the touch check runs before end-drag
            // is sent.
            if (Input.GetMouseButtonUp(0))
            {
                m_HasDown = false;
                CheckIsTouchInTarget();
                OnClickUpOnTarget();
            }

        }

        /// <summary>
        /// Raycasts the mouse position through the target's nearest parent GraphicRaycaster and
        /// returns true if any hit carries a GridItem; returns false with no raycaster or no hits.
        /// </summary>
        bool CheckIsTouchInTarget()
        {
            PointerEventData data = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            data.position = Input.mousePosition;

            GraphicRaycaster gr = m_TargetButton.GetComponentInParent<GraphicRaycaster>();

            if (gr == null)
                return false;

            gr.Raycast(data, m_Result);

            if (m_Result.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < m_Result.Count; i++)
            {
                if(m_Result[i].gameObject.GetComponent<GridItem>()!=null){
                    data.pointerEnter = m_Result[i].gameObject;
                    m_Result.Clear ();
                    return true;
                }
            }
            m_Result.Clear ();
            return false;
        }

        /// <summary>
        /// Scans the hits from last to first and stops at the first one under the target; a null or
        /// empty list gives false.
        /// </summary>
        private bool IsHitWhiteObject(List<RaycastResult> result)
        {
            if (result == null || result.Count == 0)
            {
                return false;
            }

            for (int i = result.Count - 1; i >= 0; --i)
            {
                GameObject target = result[i].gameObject;
                if (target != null)
                {
                    if (IsHitWhiteObject(target.transform))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Transform.IsChildOf is also true when tr is the target itself.
        /// </summary>
        private bool IsHitWhiteObject(Transform tr)
        {
            if (tr.IsChildOf(m_TargetButton.transform)) //判断是否点击到了目标物体下的子物体
                return true;
            else
            {
                return false;
            }
        }
    }
}
