/*
 * Fades the background RawImage in from fully transparent to 0.8 alpha over 0.4 seconds when the
 * panel opens, and back to zero when it closes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class MyMaskPanel : AbstractPanel
    {
        [SerializeField]
        private RawImage m_BgImage;

        protected override void OnOpen()
        {
            m_BgImage.color = new Color(m_BgImage.color.r, m_BgImage.color.g, m_BgImage.color.b, 0f);
            m_BgImage.DOFade(0.8f, 0.4f);
        }

        protected override void OnClose()
        {
            m_BgImage.DOFade(0f, 0.4f);
        }
    }
}
