// Stand-in for the engine's TextAsset (UnityEngine): the text (and bytes) of a file under Resources/.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this(new byte[0])
        {
        }

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes => m_Bytes;

        public string text => Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF');

        public override string ToString() => text;
    }
}
