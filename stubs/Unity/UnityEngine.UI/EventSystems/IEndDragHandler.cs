// Stand-in for the engine's IEndDragHandler (UnityEngine.EventSystems): called when a drag ends.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
