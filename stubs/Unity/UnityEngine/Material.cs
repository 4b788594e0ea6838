// Stand-in for the engine's Material (UnityEngine): keeps the colours and floats set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        /// <summary>
        /// Unity's Material has no public parameterless constructor (it takes a shader or a
        /// material); this stub allows one.
        /// </summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        internal override Object CloneAsset() => new Material(this);

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color c) ? c : Color.white;
        public void SetColor(string name, Color value) => m_Colors[name] = value;
        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
    }
}
