// Stand-in for the engine's Image (UnityEngine.UI): shows a sprite; keeps its sprite, fill amount and colour.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        private Sprite m_Sprite;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        /// <summary>How much of a filled image shows, from 0 to 1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>Width of the sprite, 0 without one.</summary>
        public virtual float preferredWidth
        {
            get { return m_Sprite == null ? 0f : m_Sprite.rect.width; }
        }

        public virtual float preferredHeight
        {
            get { return m_Sprite == null ? 0f : m_Sprite.rect.height; }
        }

        /// <summary>Sizes the element to its sprite.</summary>
        public void SetNativeSize()
        {
            RectTransform rt = transform as RectTransform;
            if (m_Sprite == null || rt == null)
            {
                return;
            }
            rt.sizeDelta = new Vector2(preferredWidth, preferredHeight);
        }
    }
}
