/*
 * Short pop-up that, once opened, asks Timer's Post2Scale to run a callback with argument 1. The
 * callback hides the panel with its animation, and the finished animation closes it.
 */
using Ixberex;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SurprisePanel : AbstractAnimPanel
    {
        protected override void OnOpen()
        {
            base.OnOpen();
            TMonoSingleton<Timer>.S.Post2Scale((count =>
            {
                HideSelfWithAnim();
            }), 1);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
