/*
 * Spins the object endlessly around Z, one full turn every half second. m_Anim prevents a second
 * start, and EndRotate kills every tween on this transform.
 */
using UnityEngine;
using DG.Tweening;
using Ixberex;

public class RotateSelf : MonoBehaviour
{
    private Tweener m_Anim;

    public void StartRotate()
    {
        if (m_Anim == null)
        {
            m_Anim = transform.DOLocalRotate(new Vector3(0, 0, 360), 0.5f, RotateMode.FastBeyond360).SetLoops(-1);
        }
    }

    public void EndRotate()
    {
        if (m_Anim != null)
        {
            transform.DOKill();
            m_Anim = null;
        }
    }
}
