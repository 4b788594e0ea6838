// Stand-in for EasyTouch 5's Gesture (HedgehogTeam.EasyTouch): the touch handed to the touch events: its screen
// position, whether it is over the (legacy) GUI, whether it is over a uGUI element, and its world point.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        /// <summary>Screen position in pixels (origin bottom left).</summary>
        public Vector2 position;
        public bool isOverGui;

        public Gesture()
        {
        }

        public Gesture(Vector2 position, bool isOverGui = false)
        {
            this.position = position;
            this.isOverGui = isOverGui;
        }

        /// <summary>True when a UI raycast at the position hits an element.</summary>
        public bool IsOverUIElement()
        {
            EventSystem current = EventSystem.current;
            if (current == null)
            {
                return false;
            }
            PointerEventData data = new PointerEventData(current);
            data.position = position;
            List<RaycastResult> results = new List<RaycastResult>();
            current.RaycastAll(data, results);
            return results.Count > 0;
        }

        /// <summary>The world point under the touch at the depth of position3D from the main camera.</summary>
        public Vector3 GetTouchToWorldPoint(Vector3 position3D)
        {
            Camera cam = Camera.main;
            if (cam == null)
            {
                return position3D;
            }
            float depth = cam.transform.InverseTransformPoint(position3D).z;
            return cam.ScreenToWorldPoint(new Vector3(position.x, position.y, depth));
        }
    }
}
