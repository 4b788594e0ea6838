/*
 * Privacy notice panel. Each time it opens, it activates one of its two texts according to the
 * inspector-set m_PrivacyType, and the OK button closes it.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PrivacyPanel : AbstractPanel
    {
        [SerializeField]
        private Button m_BtnOk;
        /// <summary>
        /// Chosen in the inspector and read only in OnOpen, so a change takes effect on the next
        /// open.
        /// </summary>
        [SerializeField]
        private PrivacyType m_PrivacyType;
        [SerializeField]
        private Text m_TxtGarveren;
        [SerializeField]
        private Text m_TxtWebeye;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            // Unlike the animated panels, OK calls CloseSelfPanel straight away.
            m_BtnOk.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // Exactly one text is active. Any type other than WebEye shows m_TxtGarveren, the same
            // as SelsaLia.
            switch (m_PrivacyType)
            {
                case PrivacyType.WebEye:
                    m_TxtWebeye.gameObject.SetActive(true);
                    m_TxtGarveren.gameObject.SetActive(false);
                    break;
                case PrivacyType.SelsaLia:
                    m_TxtWebeye.gameObject.SetActive(false);
                    m_TxtGarveren.gameObject.SetActive(true);
                    break;
                default:
                    m_TxtWebeye.gameObject.SetActive(false);
                    m_TxtGarveren.gameObject.SetActive(true);
                    break;
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
        }
    }
}
