// Stand-in for the engine's Sprite (UnityEngine): a blank image asset with a name and a size.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get; set; } = new Rect(0f, 0f, 100f, 100f);
        public Vector2 pivot { get; set; } = new Vector2(50f, 50f);
        public float pixelsPerUnit { get; set; } = 100f;
    }
}
