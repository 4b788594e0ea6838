/*
 * Guide step that finds a UI node through the finder from its parameters. If that node is a
 * RectTransform carrying a ScrollRect, it animates the vertical scroll to the given value over
 * 0.5. It does not call FinishStep itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class ScrollMoveCommand : Ixberex.AbstractGuideCommand
    {
        private IUINodeFinder m_Finder;
        private float m_Val;

        /// <summary>
        /// pv[0] is the node finder and pv[1], if present, is text parsed into the scroll target.
        /// Without pv[1] the target stays 0.
        /// </summary>
        public override void SetParam(object[] pv)
        {
            if(pv != null && pv.Length > 0)
            {
                m_Finder = pv[0] as IUINodeFinder;
                if(pv.Length > 1)
                {
                    m_Val = Helper.String2Float(pv[1].ToString());
                }
            }
        }

        protected override void OnStart()
        {
            RectTransform t = m_Finder.FindNode(false) as RectTransform;
            if(t == null) { return; }
            
            ScrollRect s = t.GetComponent<ScrollRect>();
            if (s == null) { return; }

            s.DoScrollVertical(m_Val, 0.5f);
        }

        protected override void OnFinish(bool forceClean)
        {
            
        }
    }
}
