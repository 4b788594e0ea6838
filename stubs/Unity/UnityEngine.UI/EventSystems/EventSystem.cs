// Stand-in for the engine's EventSystem (UnityEngine.EventSystems): the scene's UI input hub. There is no scene here,
// so the first read of `current` creates a root object "EventSystem" carrying one. Nothing is drawn, so raycasts hit nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        /// <summary>Clears raycastResults, then fills it from every active raycaster.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster raycaster in FindObjectsOfType<BaseRaycaster>())
            {
                if (raycaster.IsActive())
                {
                    raycaster.Raycast(eventData, raycastResults);
                }
            }
        }
    }
}
