using DG.Tweening;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Panel that grows in when it opens and shrinks away with HideSelfWithAnim. The hide calls
    /// OnPanelHideBegin as it starts and OnPanelHideComplete when it ends; it does not close the
    /// panel itself (subclasses close in one of them).
    /// </summary>
    public class AbstractAnimPanel : AbstractPanel
    {
        private const float ANIM_TIME = 0.2f;
        private const float SHOW_START_SCALE = 0.8f;

        private bool m_IsHiding;

        protected override void OnOpen()
        {
            base.OnOpen();
            m_IsHiding = false;
            transform.DOKill();
            transform.localScale = Vector3.one * SHOW_START_SCALE;
            transform.DOScale(Vector3.one, ANIM_TIME);
        }

        public void HideSelfWithAnim()
        {
            if (m_IsHiding || !isOpen)
            {
                return;
            }
            m_IsHiding = true;
            OnPanelHideBegin();
            transform.DOKill();
            transform.DOScale(Vector3.zero, ANIM_TIME).OnComplete(OnHideAnimEnd);
        }

        private void OnHideAnimEnd()
        {
            m_IsHiding = false;
            OnPanelHideComplete();
        }

        protected virtual void OnPanelHideBegin()
        {
        }

        protected virtual void OnPanelHideComplete()
        {
        }
    }
}
