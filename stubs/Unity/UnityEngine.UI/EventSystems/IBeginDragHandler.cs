// Stand-in for the engine's IBeginDragHandler (UnityEngine.EventSystems): called when a drag starts.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
