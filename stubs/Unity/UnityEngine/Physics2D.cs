// Stand-in for the engine's Physics2D (UnityEngine): there are no 2D shapes here, so every query hits nothing.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = -5) => new Collider2D[0];
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -5) => default(RaycastHit2D);
    }
}
