// Stand-in for the engine's IPointerClickHandler (UnityEngine.EventSystems): called when the pointer clicks the object.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
