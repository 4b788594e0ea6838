// Stand-in for TextMesh Pro's TextMeshPro (TMPro): the 3D text component; keeps its text and colour (drawing
// nothing). `enabled` comes from Behaviour.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        [SerializeField] private string m_text = string.Empty;
        [SerializeField] private Color m_fontColor = Color.white;

        public string text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Color color
        {
            get { return m_fontColor; }
            set { m_fontColor = value; }
        }
    }
}
