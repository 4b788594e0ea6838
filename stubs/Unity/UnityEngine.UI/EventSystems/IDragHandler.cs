// Stand-in for the engine's IDragHandler (UnityEngine.EventSystems): called when the pointer moves while dragging.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
