// Stand-in for the engine's MaskableGraphic (UnityEngine.UI): a Graphic that a mask can clip (Image, RawImage, Text).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        private bool m_Maskable = true;

        public bool maskable
        {
            get { return m_Maskable; }
            set { m_Maskable = value; }
        }
    }
}
