/*
 * An opening panel grows from zero scale at m_InitPos to full size at its local origin in 0.2
 * seconds, and OnAnimClose reverses this and closes the panel once the shrink completes.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 动画面板
    /// </summary>
    public class AbstractAnimCustomPanel : AbstractPanel
    {
        protected Vector3 m_InitPos = Vector3.zero;
        protected override void OnOpen()
        {
            base.OnOpen();
            transform.localScale = Vector3.zero;
            // m_InitPos is applied as a world position here and in OnAnimClose, while the opening
            // move ends at local zero.
            transform.position = m_InitPos;
            transform.DOScale(Vector3.one, 0.2f);
            transform.DOLocalMove(Vector3.zero, 0.2f);
        }

        protected virtual void OnAnimClose()
        {
            transform.DOMove(m_InitPos, 0.2f);
            transform.DOScale(Vector3.zero, 0.2f).OnComplete(CloseSelfPanel);
        }
    }

}
