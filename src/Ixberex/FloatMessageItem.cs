using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// One floating message on screen: shows its FloatMsg in the Text on its object (or below).
    /// </summary>
    public class FloatMessageItem : MonoBehaviour
    {
        private FloatMsg m_Msg;

        public FloatMsg floatMsg
        {
            get { return m_Msg; }
        }

        public void SetFloatMsg(FloatMsg msg)
        {
            m_Msg = msg;
            Text text = GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = msg == null ? string.Empty : msg.message;
            }
        }
    }
}
