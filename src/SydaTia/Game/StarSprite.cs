/*
 * On Start, makes this Image shine in an endless loop with a random 0.1 to 1.7 second start delay,
 * so the stars twinkle out of step.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class StarSprite : MonoBehaviour
    {
        private Image m_Image;

        void Start()
        {
            m_Image = this.GetComponent<Image>();
            Anim.PlayShine(m_Image, 0.8f, RandomHelper.Range(0.1f, 1.7f), RandomHelper.Range(0.9f, 1.2f));
        }

    }

}
