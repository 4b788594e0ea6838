// Stand-in for the engine's Collider (UnityEngine): a 3D shape marker; no physics runs, so it never touches anything.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
}
