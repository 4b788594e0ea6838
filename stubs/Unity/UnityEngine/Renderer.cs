// Stand-in for the engine's Renderer (UnityEngine): draws nothing; keeps its material (a per-renderer copy on
// first use of `material`, as in the engine), sorting and visibility settings.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Shared;
        private Material m_Instance;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return m_Shared; }
            set { m_Shared = value; m_Instance = null; }
        }

        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = m_Shared != null ? new Material(m_Shared) : new Material { name = name };
                    m_Shared = m_Instance;
                }
                return m_Instance;
            }
            set { m_Shared = m_Instance = value; }
        }
    }
}
