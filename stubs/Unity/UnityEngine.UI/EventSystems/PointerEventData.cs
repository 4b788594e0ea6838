// Stand-in for the engine's PointerEventData (UnityEngine.EventSystems): where a pointer is and what it is over.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>Screen position of the pointer.</summary>
        public Vector2 position { get; set; }

        /// <summary>The object the pointer is over.</summary>
        public GameObject pointerEnter { get; set; }

        /// <summary>The object that received the press.</summary>
        public GameObject pointerPress { get; set; }

        public InputButton button { get; set; }
    }
}
