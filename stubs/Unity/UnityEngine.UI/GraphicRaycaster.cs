// Stand-in for the engine's GraphicRaycaster (UnityEngine.UI): finds the graphics under a pointer on a canvas.
// Nothing is laid out or drawn here, so a raycast adds nothing to the list.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
