// Stand-in for the engine's Collider2D (UnityEngine): a 2D shape marker; no physics runs.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }
}
