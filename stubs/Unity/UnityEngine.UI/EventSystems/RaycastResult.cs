// Stand-in for the engine's RaycastResult (UnityEngine.EventSystems): one object hit by a UI raycast.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public BaseRaycaster module;
    }
}
