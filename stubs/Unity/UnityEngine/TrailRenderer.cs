// Stand-in for the engine's TrailRenderer (UnityEngine): draws no trail; keeps its settings.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;
        public float time { get; set; } = 5f;

        public void Clear()
        {
        }
    }
}
