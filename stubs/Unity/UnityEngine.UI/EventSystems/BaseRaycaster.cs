// Stand-in for the engine's BaseRaycaster (UnityEngine.EventSystems): finds the UI objects under a pointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        /// <summary>Adds the objects under eventData.position to resultAppendList.</summary>
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }
}
