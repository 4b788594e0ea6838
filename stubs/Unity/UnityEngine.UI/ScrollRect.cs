// Stand-in for the engine's ScrollRect (UnityEngine.UI): a scroll view; keeps its normalized scroll position
// (0 = left/bottom, 1 = right/top) and invokes onValueChanged when it changes.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform m_Content;
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set { SetNormalizedPosition(value.x, value.y); }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(m_NormalizedPosition.x, value); }
        }

        /// <summary>
        /// Unity derives the position from content and viewport bounds, moves content on set and
        /// fires onValueChanged in LateUpdate; this stub only stores the pair and fires at once.
        /// </summary>
        private void SetNormalizedPosition(float x, float y)
        {
            if (m_NormalizedPosition.x == x && m_NormalizedPosition.y == y)
            {
                return;
            }
            m_NormalizedPosition = new Vector2(x, y);
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }
    }
}
