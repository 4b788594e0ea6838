// Stand-in for the engine's TrailRenderer (UnityEngine): draws no trail; keeps its settings.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public int positionCount => 0;

        public void Clear()
        {
        }
    }
}
