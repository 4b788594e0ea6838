// Stand-in for the engine's IEventSystemHandler (UnityEngine.EventSystems): the base of the UI event handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
