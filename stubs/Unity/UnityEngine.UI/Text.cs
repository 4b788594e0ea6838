// Stand-in for the engine's Text (UnityEngine.UI): a text label; keeps its text, colour and sizes. Nothing is
// drawn; the preferred width is measured as half the font size per character of the longest line.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private int m_FontSize = 14;
        private int m_ResizeTextMaxSize = 40;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public int resizeTextMaxSize
        {
            get { return m_ResizeTextMaxSize; }
            set { m_ResizeTextMaxSize = value; }
        }

        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    longest = Mathf.Max(longest, line.Length);
                }
                return longest * m_FontSize * 0.5f;
            }
        }
    }
}
